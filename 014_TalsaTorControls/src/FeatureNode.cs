/*
 * Shows a feature as a tree node, reading its name, visibility and lock state from the feature.
 * Visibility and lock changes are sent as commands through the controller instead of being set on
 * the feature. Its children are the nested features when the feature is itself a feature
 * container.
 */
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;
using PrideLix.Utility;

namespace TalsaTor.Controls
{
    [System.Diagnostics.DebuggerDisplay("Item = {Name}")]
	internal class FeatureNode : BaseNode
	{
		public FeatureNode(IFeature item, IController controller)
			: base(item, controller)
		{
            // Feature icons are requested at 32 pixels, unlike the default of 24 used for maps and
            // layers.
            this.Icon = FeatureHelper.GetImage(item, 32);
		}

        public IFeature Feature { get { return this.Item as IFeature; } }

        public override string Name
        {
            get
            {
                // An unnamed feature shows its position among its siblings; for example the third
                // child appears as "2".
                return StringHelper.IsNullOrEmpty( Feature.Name ) ? string.Format("{0}" , this.Index) : Feature.Name;
            }
            set
            {
                // Renaming writes straight to the feature, unlike the other setters, which go
                // through the controller.
                Feature.Name = value;                
            }
        }

        public override CheckState Visible
        {
            get
            {
                // Visibility is the inverse of the feature's Hidden flag.
                return (Feature.Hidden == false).ToCheckState() ;
            }
            set
            {
                // The command receives a hide flag, so a checked state means not hidden.
                this.Controller.Execute(new HideFeature(Feature, value.ToBool() == false));
            }
        }

        public override CheckState ReadOnly
        {
            get
            {
               return Feature.ReadOnly.ToCheckState() ;
            }
            set
            {
                this.Controller.Execute(new LockFeature( Feature, value.ToBool() ) ) ;
            }
        }

        public override void Update()
        {
            // Clearing first raises a removal for every existing child before the nested features
            // are added again.
            this.Nodes.Clear();

            IFeatureContainer container = this.Feature as IFeatureContainer;
            BaseNode.AddFeatures(this, container, this.Controller);
        }
    }
}
