using System.Collections.Generic;
using System.Linq;
using TalsaTor.Interfaces;

namespace TalsaTor.Controllers
{
    public static class Extensions
    {
        /// <summary>
        /// The aspect plugins that support the feature, in Index order; a non-empty comma-separated
        /// list of aspect types narrows them.
        /// </summary>
        public static IEnumerable<IFeatureAspectEdit> GetAspects(IController controller, IFeature feature, string aspects)
        {
            var plugins = controller.Plugins.OfType<IFeatureAspectEdit>()
                .Where(x => x.IsSupported(feature))
                .OrderBy(x => x.Index);
            if (string.IsNullOrEmpty(aspects)) return plugins;
            var names = aspects.Split(',');
            return plugins.Where(x => names.Contains(x.Type));
        }
    }
}
