/*
 * Rendering modes, from preview and immediate to deferred and high resolution.
 */
namespace TalsaTor.Interfaces
{
    public enum RenderMode
    {
        Preview,
        Immediate,
        Print,
        MultiPass,
        Deferred,
        HighResolution
    }
}
