/*
 * Wraps the feature grid control in a dock window that can float, dock at the bottom or open as a
 * document, and exposes the grid's feature list through Features. SetController only stores the
 * controller, and the IForm and IControl members pass each call to the inherited Form or Control
 * member of the same name, so the application can drive the window through its interfaces.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Interfaces;
using WeifenLuo.WinFormsUI.Docking;
using DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas;
using DockState = WeifenLuo.WinFormsUI.Docking.DockState;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Dock window around the feature grid, listing a collection of features.
    /// </summary>
    public class FeatureCollectionForm : DockContent, IControllable, IForm, IControl
    {
        private readonly FeatureCollectionControl m_control;

        public FeatureCollectionForm()
        {
            // Created once in the constructor and never replaced, so Features can forward to it at
            // any time after construction.
            m_control = new FeatureCollectionControl { Dock = DockStyle.Fill, Name = "featureCollectionControl" };
            Controls.Add(m_control);
            DockAreas = DockAreas.Float | DockAreas.DockBottom | DockAreas.Document;
            ShowHint = DockState.DockBottom;
            Icon = Common.Properties.Resources.Features;
            Name = "FeatureCollectionForm";
            Text = "Features";
            this.SetCommonProperties(9.75f);
        }

        /// <summary>
        /// The features listed in the grid.
        /// </summary>
        public List<IFeature> Features
        {
            // The getter and setter hand the list straight to the grid control; whatever setting
            // the list does is left to that control.
            get => m_control.Features;
            set => m_control.Features = value;
        }

        public IController Controller { get; private set; }

        /// <summary>
        /// The form exposes no single hosted IControl, so this is null.
        /// </summary>
        public IControl Control => null;

        public bool SetController(IController controller)
        {
            // Each call replaces the stored controller and returns true; the grid control is not
            // handed the controller here.
            Controller = controller;
            return true;
        }

        #region [IControl implementation]

        Icon IForm.Icon { get => Icon; set => Icon = value; }
        void IForm.BringToFront() => BringToFront();
        void IForm.Activate() => Activate();
        bool IForm.TopMost { get => TopMost; set => TopMost = value; }
        FormWindowState IForm.WindowState { get => WindowState; set => WindowState = value; }
        void IControl.Update() => Update();
        void IControl.Close() => Close();
        object IControl.Tag { get => Tag; set => Tag = value; }
        bool IControl.IsDisposed => IsDisposed;
        bool IControl.Focus() => Focus();
        void IControl.Select() => Select();
        Point IControl.PointToScreen(Point p) => PointToScreen(p);
        Control IControl.Parent { get => Parent; set => Parent = value; }

        #endregion
    }
}
