/*
 * Adds a batch of features to a feature container, either appended or inserted at a position. It
 * then raises an added event for each feature and runs a RefreshExtents command over their
 * combined extents, on the map that holds the first feature. Execute returns the features it was
 * given in every case, including when an exception is caught and logged.
 */
using PrideLix.EventBroker;
using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{

    public class AddFeatures : Command<IEnumerable<IFeature>>
    {

        protected readonly IEnumerable<IFeature> m_features;

        protected readonly IFeatureContainer m_featureContainer;

        [EventPublication("event:Map/Layer/Feature/Added")]
        public event EventHandler<FeatureLayerEventArgs> FeatureAdded;

        /// <summary>
        /// -9999 is the sentinel for appending; nothing in this class sets another value, but the
        /// field is protected, so a derived command can choose an insert position.
        /// </summary>
        protected int m_index = -9999;

        [System.Diagnostics.DebuggerStepThrough]
        public AddFeatures(IEnumerable<IFeature> features, IFeatureContainer featureContainer)
        {
            m_featureContainer = featureContainer ?? throw new ArgumentNullException("layer");
            m_features = features ?? throw new ArgumentNullException("features");
        }

        /// <summary>
        /// The feature sequence is enumerated several times (for extents, adding, First and the
        /// events), so a lazily built sequence is evaluated again on each pass. An empty sequence
        /// makes First throw, which ends in the catch block.
        /// </summary>
        public override IEnumerable<IFeature> Execute(IController controller)
        {
            try
            {
                // store this in case the features being added do not have coordinates
                var extents = m_features.Select(x => x.Extents).UnionAll();

                DoAddFeatures(m_featureContainer, m_features, m_index);

                var map = controller.Maps.FindMap(m_features.First());
                // A missing map is only logged; the events still fire and RefreshExtents still
                // runs with a null map.
                if (map == null)
                    Trace.TraceError("AddFeature.Execute: Map is null when trying to remove features");
                
                foreach (var feature in m_features)
                    FeatureAdded?.Invoke(this, new FeatureLayerEventArgs(feature, m_featureContainer));

                controller.Execute(new RefreshExtents(extents, map));
                return m_features;
            }
            catch (Exception ex)
            {
                Trace.TraceError("AddFeatures.Execute: Error adding {0} features \"{0}\"\r\n{1}", m_features.Count(), ex);
                return m_features;
            }
        }

        /// <summary>
        /// Insert the features at the index position
        /// </summary>
        private static void DoAddFeatures(IFeatureContainer container, IEnumerable<IFeature> features, int index)
        {
            // A position past the end appends, and any other negative position inserts at the
            // front. For container [A, B], features [X, Y] and index 1, Y goes in at 1 and then X
            // at 1, giving [A, X, Y, B].
            if (index == -9999)
                container.AddRange(features);
            else if (index > container.Count)
                container.AddRange(features);
            else if (index < 0)
                Insert(container, features, 0);
            else
                Insert(container, features, index);
        }

        private static void Insert(IFeatureContainer container, IEnumerable<IFeature> features, int index)
        {
            // Inserting the features in reverse at a fixed index keeps them in their given order.
            foreach (var feature in features.Reverse())
                container.Insert(index, feature);
        }
    }
}
