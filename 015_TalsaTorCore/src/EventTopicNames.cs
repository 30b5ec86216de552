/*
 * Exposes the core's event topic strings as constants copied from EventTopics, so they can be used
 * wherever a compile-time constant is required.
 */
using TalsaTor.Common;

namespace TalsaTor.Core
{
    /// <summary>The event topics the core commands publish, named after <see cref="EventTopics"/>.</summary>
    public static class EventTopicNames
    {
        public const string LayerAdding = EventTopics.Map.Layer.Adding;
        public const string MapCreated = EventTopics.Map.Created;
        public const string MapLoading = EventTopics.Map.Loading;
        public const string MapLoaded = EventTopics.Map.Loaded;
        public const string FileOpening = EventTopics.File.Opening;
        public const string FileOpened = EventTopics.File.Opened;
        /// <summary>
        /// This name differs from its source: it takes the ShowLoadErrors topic.
        /// </summary>
        public const string ApplicationLoadErrors = EventTopics.Application.ShowLoadErrors;
        public const string ProgressStart = EventTopics.Progress.Start;
        public const string ProgressEnd = EventTopics.Progress.End;
    }
}
