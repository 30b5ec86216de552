/*
 * Window and dialog service. OpenWindow and CreateWindow share five overload shapes, wrapping an
 * IForm or an IControl with an optional dock state, dock areas and icon. It also finds forms by
 * control type, form type or map, and shows maps. Beyond windows, it reports errors, messages and
 * prompts, and returns the main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
    public interface IUIManager
    {
        IForm OpenWindow(IForm form);

        IForm OpenWindow(IControl control);

        IForm OpenWindow(IControl control, DockState state);

        IForm OpenWindow(IControl control, DockAreas areas, DockState state);
        IForm OpenWindow(IControl control, DockAreas areas, DockState state, Icon icon);

        IForm CreateWindow(IForm form);

        IForm CreateWindow(IControl control);

        IForm CreateWindow(IControl control, DockState state);
        
        IForm CreateWindow(IControl control, DockAreas areas, DockState state);
        IForm CreateWindow(IControl control, DockAreas areas, DockState state, Icon icon);

        void ShowWindow(IForm form);

        IMapForm ShowMap(IMap map);

        IForm FindControl<T>() where T : IControl;
        IEnumerable<IForm> FindControls<T>() where T : IControl;
        IForm FindControl(Type type);
        IEnumerable<IForm> FindControls(Type type);

        T FindWindow<T>() where T : class, IForm;
        IEnumerable<T> FindWindows<T>() where T : class, IForm;

        /// <summary>
        /// The new() constraint lets an implementation build T through its parameterless
        /// constructor.
        /// </summary>
        T FindOrCreateWindow<T>() where T : class, IForm, IControllable, new();

        IEnumerable<IMapForm> FindWindows(IMap map);

        IMapForm FindWindow(IMap map);

        void DisplayError(string format, params object[] list);

        void DisplayError(Exception ex, string format, params object[] list);

        /// <summary>
        /// A call that passes only a title and a message binds to this overload, because the other
        /// two need an icon argument. It then uses Information and OK.
        /// </summary>
        DialogResult DisplayMessage(string title, string message, MessageFormIcons icon = MessageFormIcons.Information, MessageFormButtons buttons = MessageFormButtons.OK);

        DialogResult DisplayMessage(string title, string message, Icon icon, MessageFormButtons buttons = MessageFormButtons.OK);

        DialogResult DisplayMessage(string title, string message, MessageBoxIcon icon, MessageBoxButtons buttons);

        void HelpRequested(object sender, string text);

        T Active<T>() where T : class, IForm;

        IMainForm MainForm { get; }
        DialogResult ShowDialog(IWin32Window dialog);
        void Show(IWin32Window dialog);
        /// <summary>
        /// dontShowAgain is out, so an implementation must assign it before returning normally.
        /// </summary>
        DialogResult Prompt(string caption, string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon, out bool dontShowAgain);
    }
}
