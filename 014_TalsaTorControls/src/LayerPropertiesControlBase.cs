/*
 * Base class for layer property panels that holds the layer being shown and an optional context
 * menu. The constructor that takes a layer calls the virtual SetLayer, so a subclass override runs
 * before that subclass's own constructor body.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
	public class LayerPropertiesControlBase : InternalUserControl, Interfaces.ILayerControl
	{
		private IContainer components = null;

		public LayerPropertiesControlBase( )
		{
			InitializeComponent();
		}

		public LayerPropertiesControlBase(Interfaces.ILayer layer) : this()
		{
			SetLayer(layer);
		}

		public virtual ILayer Layer { get; set; }

		/// <summary>
		/// Null by default; subclasses override this to supply a menu.
		/// </summary>
		public virtual IComponent LayerContextMenu => null;

		public virtual void SetLayer(ILayer layer)
		{
			Layer = layer;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// LayerPropertiesControlBase
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "LayerPropertiesControlBase";
			this.Size = new Size(229, 400);
			this.ResumeLayout(false);
		}
    }
}
