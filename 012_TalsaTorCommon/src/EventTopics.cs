/*
 * Gathers string constants that name publish/subscribe channels, grouped in nested classes by
 * area: map, layer, feature, application, file, progress and windows. Each value is the "event:"
 * prefix followed by a slash-separated path that follows the nesting of its class, so
 * Map.Layer.Feature.Added is "event:Map/Layer/Feature/Added". A publisher and a subscriber meet on
 * a channel only when they pass the same string, so the value, not the member name, is what must
 * match. Because the members are const, their values are copied into each calling assembly at
 * compile time, so changing one means rebuilding those callers.
 */
namespace TalsaTor.Common
{
    /// <summary>
    /// Collection of all event topics for specifying event channels for pub/sub
    /// </summary>
    public static class EventTopics
    {
        /// <summary>
        /// Layer and Feature nest inside Map, so every topic they declare extends the "event:Map"
        /// path.
        /// </summary>
        public static class Map
        {
            public const string Added = "event:Map/Added";
            public const string Removed = "event:Map/Removed";
            public const string Changed = "event:Map/Changed";
            public const string CollectionChanged = "event:Map/CollectionChanged";
            public const string Active = "event:Map/Active";
            public const string Selected = "event:Map/Selected";
            
            public const string Status = "event:Map/Status";
            public const string Tooltip = "event:Map/Tooltip";

            /// <summary>
            /// Present-tense names such as Loading and Saving pair with past-tense Loaded and
            /// Saved, following the declarative and occurrence split noted on Layer.Adding below.
            /// </summary>
            public const string Created = "event:Map/Created";
            public const string Loading = "event:Map/Loading";
            public const string Loaded = "event:Map/Loaded";
            public const string Saving = "event:Map/Saving";
            public const string Saved = "event:Map/Saved";

            public static class Layer
            {
                public const string Adding =  "event:Map/Layer/Adding";        //declarative - not yet executed 
                public const string Added = "event:Map/Layer/Added";        //occurance - executed, done.
                public const string Removed = "event:Map/Layer/Removed";      //occurance
                public const string Changed = "event:Map/Layer/Changed";
                public const string CollectionChanged = "event:Map/Layer/CollectionChanged";

                /// <summary>
                /// Layer state topics differ from the map-level topics of the same name only by the
                /// "/Layer" segment, so a subscriber to Map.Active does not receive Layer.Active.
                /// </summary>
                public const string Active = "event:Map/Layer/Active";
                public const string Selected = "event:Map/Layer/Selected";
                public const string Visible = "event:Map/Layer/Visible";
                public const string ReadOnly = "event:Map/Layer/ReadOnly";
                public const string Base = "event:Map/Layer/Base";

                /// <summary>
                /// Feature is a plain class rather than a static one, but it holds only constants,
                /// so callers use it the same way as its static siblings.
                /// </summary>
                public class Feature
                {
                    public const string Added = "event:Map/Layer/Feature/Added";    //occurance
                    public const string Removed = "event:Map/Layer/Feature/Removed";  //occurance
                    public const string Changed = "event:Map/Layer/Feature/Changed";
                    /// <summary>
                    /// SelectionChanged has no map-level or layer-level counterpart; those levels
                    /// only declare Selected.
                    /// </summary>
                    public const string SelectionChanged = "event:Map/Layer/Feature/SelectionChanged";
                    public const string CollectionChanged = "event:Map/Layer/Feature/CollectionChanged";
                }
            }
        }

        public static class Application
        {
            public const string Instance = "event:Application/Instance";
            public const string Starting = "event:Application/Starting";
            public const string Started = "event:Application/Started";
            public const string Ending = "event:Application/Ending";
            /// <summary>
            /// The string for Ended ends in "Terminated", not "Ended", so code that matches on the
            /// text must use that word.
            /// </summary>
            public const string Ended = "event:Application/Terminated";
            public const string PluginsLoading = "event:Application/PluginsLoading";
            public const string PluginsLoaded = "event:Application/PluginsLoaded";
            public const string PluginsSaved = "event:Application/PluginsSaved";
            /// <summary>
            /// The string for ShowLoadErrors is "event:Application/LoadErrors", without the "Show"
            /// from the member name.
            /// </summary>
            public const string ShowLoadErrors = "event:Application/LoadErrors";
        }

        public static class File
        {
            public const string Opening = "event:File/Opening";
            public const string Opened = "event:File/Opened";
            public const string Closed = "event:File/Closed";
            public const string Saving = "event:File/Saving";
            public const string Saved = "event:File/Saved";
            public const string Changed = "event:File/Saved";
        }

        public static class Progress
        {
            public const string Start = "event:Progress/Start";
            public const string End = "event:Progress/End";
            public const string Update = "event:Progress/Update";
        }

        public static class Window
        {
            public const string Opened = "event:Window/Opened";
            public const string Closed = "event:Window/Closed";
            public const string Help = "event:Window/Help";

            /// <summary>
            /// MainWindow and MapWindow both sit under "event:Window/", so each of their Closed
            /// topics is a different string from Window.Closed and from the other.
            /// </summary>
            public static class MainWindow
            {
                public const string Created = "event:Window/MainWindow/Created";
                public const string Loading = "event:Window/MainWindow/Loading";
                public const string Loaded = "event:Window/MainWindow/Loaded";
                public const string Shown = "event:Window/MainWindow/Shown";
                public const string Hidden = "event:Window/MainWindow/Hidden";
                public const string Closing = "event:Window/MainWindow/Closing";
                public const string Closed = "event:Window/MainWindow/Closed";
            }

            public static class MapWindow
            {
                public const string Shown = "event:Window/MapWindow/Shown";
                public const string Active = "event:Window/MapWindow/Active";
                public const string Closed = "event:Window/MapWindow/Closed";
                public const string ViewportChanged = "event:Window/MapWindow/ViewportChanged";
                /// <summary>
                /// DrawEnd and DrawCancel are separate strings, so a listener subscribed only to
                /// DrawEnd does not receive DrawCancel.
                /// </summary>
                public const string DrawBegin = "event:Window/MapWindow/DrawBegin";
                public const string DrawEnd = "event:Window/MapWindow/DrawEnd";
                public const string DrawCancel = "event:Window/MapWindow/DrawCancel";
            }
        }
    }
}
