/*
 * Shows a map as a top-level tree node whose children are its GUI-visible layers, and each layer
 * node builds its own subtree. The map has no visibility state of its own, so that column always
 * reads indeterminate and ignores edits, while locking goes through a controller command.
 */
using PrideLix.Utility;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    [System.Diagnostics.DebuggerDisplay("Map = {Name}")]
    internal class MapNode : BaseNode
    {
        public MapNode(IMap item, IController controller)
            : base(item, controller)
        {
            this.Icon = Helpers.GetImage(item);
            this.Update();
        }

        public override void Update()
        {
            this.Nodes.Clear();
            // Only layers with ShowInGUI set get a node, matching the filtering in
            // LayerNode.Update.
            foreach (ILayer layer in this.Map.Layers.Where(x=>x.ShowInGUI) )
                this.Nodes.Add(new LayerNode(layer, Controller));
        }

        public IMap Map { get { return this.Item as IMap; } }

        public override string Name
        {
            get
            {
                return this.Map.Name;
            }
            set
            {
                this.Map.Name = value;
            }
        }

        public override CheckState Visible
        {
            get
            {
                return CheckState.Indeterminate;
            }
            // Setting visibility on a map has no effect.
            set
            {
            }
        }

        public override CheckState ReadOnly
        {
            get
            {
                return this.Map.IsReadOnly.ToCheckState();
            }
            set
            {
                this.Controller.Execute(new LockMap(this.Map, value.ToBool()));
            }
        }
    }
}
