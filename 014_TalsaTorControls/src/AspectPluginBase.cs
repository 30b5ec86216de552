/*
 * Builds feature-editing controls of type T: each Create call makes a new T and gives it the
 * feature, this plugin's icon and the controller.
 */
using System;
using System.Drawing;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Controls
{
	public class AspectPluginBase<T> : PluginBase, IFeatureAspectEdit
		where T : FeatureAspectBase, IFeatureControl, new()
	{
		public AspectPluginBase(string id, string name, string description)
			: base(id, name, description)
		{
			this.Index = 100;
			// Both constructors set Priority to 500; this one fixes Index at 100 and assigns no
			// icon.
			this.Priority = 500;
		}

		public AspectPluginBase(string id, string name, string description, int index, Icon icon) : base(id, name, description)
		{
			this.Priority = 500;
			this.Index = index;
			this.Icon = icon;
		}

		#region IFeatureAspectEdit Implementation

		public Type GetControlType()
		{
			return typeof(T);
		}

		public IFeatureControl Create(IController controller, IFeature feature)
		{
			//configure the control
			T c = new T();
			c.Feature = feature;
			c.Icon = this.Icon;
			c.SetController(controller);
			return c;
		}

		public virtual bool IsSupported(IFeature item)
		{
			// Any non-null feature counts as supported; subclasses may override this to narrow it.
			return (item != null);
		}

		#endregion IFeatureAspectEdit Implementation
	}
}
