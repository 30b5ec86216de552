using System;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Represents an edit plugin for changing a <see cref="IFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.PluginLib.PluginBase" />
    /// <seealso cref="TalsaTor.Interfaces.IFeatureEditPlugin" />
    public class FeatureEditPlugin<T> : PluginBase, IFeatureEditPlugin
    {
        public FeatureEditPlugin ( string id, string name, string description )
            : base ( id, name, description ) {
            // Edit and draw plugins share priority 300.
            Priority = 300;
        }

        /// <summary>
        ///     Edits the specified feature.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        /// <param name="feature">The feature.</param>
        /// <returns><c>true</c> if edit is success, otherwise <c>false</c>.</returns>
        public virtual bool Edit(IMapView view, ILayer layer, IFeature feature)
        {
            // The base class edits nothing; subclasses override this and return true when the edit
            // succeeds.
            return false;
        }

        public virtual string EditType
        {
            get
            {
                // The feature model namespace is stripped, leaving the short type name, for
                // example "CircleFeature". Types in other namespaces keep their full name.
                return typeof(T).ToString().Replace("TalsaTor.Data.FeatureModel.", "");
            }
        }
    }
}
