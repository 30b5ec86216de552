/*
 * Defines the contract for a map display control. It holds the map, navigator and renderer, and
 * exposes a viewport the caller can only read. It raises WPF mouse, keyboard and context-menu
 * events, plus file-drop and property-change notifications. Its methods cover focus, clearing, DPI
 * lookup, three kinds of refresh and an image snapshot. ICreateMapControl pairs a display name
 * with a way to obtain such a control.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.Core;

namespace TalsaTor.Controls
{
    public interface IMapControl
    {
        IMap Map { get; set; }
        IMapNavigator Navigator { get; set; }
        IMapRenderer Renderer { get; set; }
        IViewport Viewport { get; }
        double ReSnapRotationDegrees { get; set; }

        /// <summary>
        /// Cursor here is the WPF cursor type from System.Windows.Input, not the Windows Forms one.
        /// </summary>
        Cursor Cursor { get; set; }

        #region Events
        event EventHandler<StringArrayEventArgs> HandleFileDrop;

        event MouseButtonEventHandler MouseDoubleClick;
        event MouseButtonEventHandler MouseDown;
        event MouseButtonEventHandler MouseUp;
        event MouseButtonEventHandler MouseLeftButtonDown;
        event MouseButtonEventHandler MouseLeftButtonUp;
        event MouseButtonEventHandler MouseRightButtonDown;
        event MouseButtonEventHandler MouseRightButtonUp;
        event MouseEventHandler MouseMove;
        event MouseWheelEventHandler MouseWheel;
        event MouseEventHandler MouseEnter;
        event MouseEventHandler MouseLeave;
        event KeyEventHandler KeyDown;
        event KeyEventHandler KeyUp;
        event ContextMenuEventHandler ContextMenuClosing;
        event ContextMenuEventHandler ContextMenuOpening;
        event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        bool Focus();
        void Clear();
        System.Windows.Point GetDpi();

        void Refresh();
        void RefreshData();
        void RefreshGraphics();
        System.Drawing.Image Snapshot();
        #endregion
    }

    public interface ICreateMapControl
    {
        string Name { get; }
        /// <summary>
        /// Create is a property rather than a method, and whether each read builds a new control is
        /// up to the implementer.
        /// </summary>
        IMapControl Create { get; }
    }
}
