using PrideLix.Utility;

namespace TalsaTor.Tools.Actions.Startup
{
    /// <summary>
    /// Configuration of the <see cref="FileWatcher"/> plugin; it has no settings of its own.
    /// </summary>
    public class FileWatcherConfig : Serializable<FileWatcherConfig>
    {
    }
}
