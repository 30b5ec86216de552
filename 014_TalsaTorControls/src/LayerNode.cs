/*
 * Shows a layer as a tree node whose children are its GUI-visible sub-layers, when the layer is a
 * layer container, followed by its features. The constructor builds the whole subtree at once
 * through Update, before the node is attached. Because of this, no model events are raised for
 * that first build. Visibility and lock changes go through controller commands.
 */
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Core;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using System.Linq;

namespace TalsaTor.Controls
{
    [System.Diagnostics.DebuggerDisplay("Layer = {Name}")]
	internal class LayerNode : BaseNode
	{
		public LayerNode(ILayer item, IController controller)
			: base(item, controller)
		{
          this.Icon = Helpers.GetImage(item);
          this.Update();
		}

        public ILayer Layer { get { return this.Item as ILayer; } }

        public override string Name
        {
            get
            {
                return this.Layer.Name;
            }
            set
            {
                this.Layer.Name = value;
            }
        }

        public override CheckState Visible
        {
            get
            {
                return this.Layer.Visible.ToCheckState() ;
            }
            set
            {
                // After the visibility command, a second command refreshes the window for the same
                // layer.
                this.Controller.Execute(new HideLayer(this.Layer, value.ToBool()));
                this.Controller.Execute(new RefreshWindow(this.Layer));
            }
        }

        public override CheckState ReadOnly
        {
            get
            {
                return this.Layer.IsReadOnly.ToCheckState() ;
            }
            set
            {
                // The lock command takes a nullable value derived from the check state, whereas
                // the map and feature nodes pass a plain bool.
                this.Controller.Execute(new LockLayer(this.Layer, value.ToNullableBool() ) ) ;
            }
        }

        public override void Update()
        {
            this.Nodes.Clear();
            ILayerContainer layerContainer = this.Layer as ILayerContainer;
            if( layerContainer != null )
                foreach (ILayer layer in layerContainer.Layers.Where(x=>x.ShowInGUI))
                    this.Nodes.Add(new LayerNode(layer, this.Controller));

            // Features are added after the sub-layers, so a layer that is both kinds of container
            // lists its layers first.
            IFeatureContainer container = this.Layer as IFeatureContainer;
            BaseNode.AddFeatures(this, container, this.Controller);
        }
    }
}
