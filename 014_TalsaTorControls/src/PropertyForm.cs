/*
 * Dockable panel that shows properties for the map, layer or selected feature most recently
 * reported through event-broker subscriptions. Each handler passes the object to SetObject, which
 * picks MapPropertyControl, LayerPropertyControl or FeaturePropertyControl. It reuses the current
 * child when that child is already the right kind and otherwise replaces it, then hands the object
 * on. The form remembers the last object shown so that a null selection can fall back to the
 * enclosing map or layer. It registers with a controller through SetController and unregisters
 * when closing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using PrideLix.EventBroker;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using WeifenLuo.WinFormsUI.Docking;
using TalsaTor.CommonUI;
using Extensions = TalsaTor.CommonUI.Extensions;

namespace TalsaTor.Controls
{
	public class PropertyForm : DockContent, IControllable, IForm, IControl
    {
	    #region [Properties]

		/// <summary>
		/// The hosted property control is the first child control. This is null when the form has
		/// no children or that child is not an IControl.
		/// </summary>
		public IControl Control => Controls.Count == 0 ? null : Controls[0] as IControl;

        // Controllabity
		public IController Controller { get; internal set; }

		#endregion

		#region [ Declarations ]

        /// <summary>
        /// Last object passed to SetObject; it is used only to choose the fallback when null
        /// arrives.
        /// </summary>
        private object m_selected;

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

		#endregion

		#region [ Constructors ]

		public PropertyForm()
		{
			InitializeComponent();

			this.SetCommonProperties(9.75f);
		}


		#endregion

        #region [Controllable]

        public bool SetController(IController controller)
        {
            // Only the first controller is kept and registered; later calls change nothing but
            // still return true.
            if (Controller != null) return true;
		    Controller = controller;
			Controller.Register(this);
			return true;
		}

        #endregion

        #region [ Methods ]

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
		    Controller?.Unregister(this);
		}

        
        /// <summary>
        /// Both the selected-map and active-map topics route here, using the UserInterface handler
        /// strategy.
        /// </summary>
        [EventSubscription("event:Map/Selected", HandlerStrategy.UserInterface)]
        [EventSubscription("event:Map/Active", HandlerStrategy.UserInterface)]
		public virtual void ActiveMapChanged(object sender, MapEventArgs e)
        {
            SetObject(e.Map);
        }

        [EventSubscription("event:Map/Layer/Selected", HandlerStrategy.UserInterface)]
        [EventSubscription("event:Map/Layer/Active", HandlerStrategy.UserInterface)]
		public virtual void ActiveLayerChanged(object sender, LayerEventArgs e)
        {
			SetObject(e.Layer);
		}

        [EventSubscription("event:Map/Layer/Feature/SelectionChanged", HandlerStrategy.UserInterface)]
		public virtual void ActiveFeatureChanged(object sender, FeatureLayerEventArgs e)
        {
			// A selected feature is shown itself; when the change deselects it, the view switches
			// to the feature's container instead.
			SetObject(IsSelected(e.Feature) ? (object) e.Feature : e.Container);
        }

        private static bool IsSelected(IFeature feature)
        {
            // Features reaching here must implement IHasState, or the cast throws.
            return ((IHasState) feature).IsSelected;
        }

        public void SetObject(object obj)
        {
            try
            {
                // Layout stays suspended while controls are swapped. The finally block resumes it
                // on every path, including the early return and after an exception.
                this.SuspendLayout();

                if (obj == null)
                {
                    // A null arriving while a map is shown keeps the map view, and m_selected is
                    // left unchanged.
                    if (m_selected is IMap) return;

                    Extensions.RemoveControl(this, Control as Control);
                    // For example, if a layer is shown and null arrives, its control is removed
                    // and the active map is shown instead. After a feature, the active layer is
                    // shown. After anything else, the form stays empty.
                    if (m_selected is ILayer)
                        obj = Controller.Maps.Active;
                    else if (m_selected is IFeature) obj = Controller.GetActiveLayer();
                }

                switch (obj)
                {
                    case IMap map:
                        SetMap(map);
                        break;
                    case ILayer layer:
                        SetLayer(layer);
                        break;
                    // An unselected feature matches no case, so nothing new is shown, but it still
                    // becomes m_selected.
                    case IFeature feature when IsSelected(feature):
                        SetFeature(feature);
                        break;
                }

                m_selected = obj;
            }
            catch (Exception e)
            {
				// Exceptions are traced and not rethrown, so the event handler returns normally.
				Trace.TraceError("PropertyForm.SetObject:\r\n{0}", e);
            }
			finally
            {
                this.ResumeLayout();
            }
        }

        private void SetMap(IMap map)
		{
            this.Text = "Map: " + map?.Name;
			Icon = Common.Properties.Resources.MapProperties;

            // An existing MapPropertyControl is reused; only a child of another type is removed
            // and replaced.
            if (!(Control is MapPropertyControl control))
            {
                control = new MapPropertyControl();
                Extensions.RemoveControl(this, Control as Control);
                Extensions.AddControl(this, control);
            }

            control.SetMap(map);
        }

		private void SetLayer(ILayer layer)
		{
		    Text = "Layer: " + layer.Name;
			Icon = Common.Properties.Resources.LayerProperties;

			if (!(Control is LayerPropertyControl control))
            {
                control = new LayerPropertyControl();
                Extensions.RemoveControl(this, Control as Control);
                Extensions.AddControl(this, control);
            }

            control.SetLayer(layer);
		}  

		private void SetFeature(IFeature feature)
		{
		    Text = "Feature: " + feature.Name;
			Icon = Common.Properties.Resources.FeatureProperties;

			if (!(Control is FeaturePropertyControl control))
            {
                control = new FeaturePropertyControl();
                Extensions.RemoveControl(this, Control as Control);
                Extensions.AddControl(this, control);
            }

            control.SetFeature(feature);
		}

		#endregion

		#region [ Standard Windows Form ]

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region [ Designer generated code ] 

        /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (PropertyForm));
            this.SuspendLayout();
            // 
            // PropertyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 858);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas) (((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)));
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PropertyForm";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeft;
            this.Text = "PropertyForm";
            this.ResumeLayout(false);

        }

        #endregion

		#endregion

        #region [Icontrol implementation]

        // Form
        Icon IForm.Icon { get => Icon; set => Icon = value; }
        /// <summary>
        /// These IForm and IControl members forward to the inherited Form and Control members of
        /// the same name.
        /// </summary>
        void IForm.BringToFront() => BringToFront();
        void IForm.Activate() => Activate();
        bool IForm.TopMost { get => TopMost; set => TopMost = value; }
        FormWindowState IForm.WindowState { get => WindowState; set => WindowState = value; }

        // Control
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
