namespace TalsaTor.GPS
{
    /// <summary>
    /// A plugin that reads the GPS with a profile the configuration form edits.
    /// </summary>
    public interface IGPSPlugin
    {
        GPSProfile Configuration { get; set; }

        bool IsStarted { get; }
    }
}
