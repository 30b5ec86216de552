/*
 * Draws extra content with the IRenderContext it is given.
 */
namespace TalsaTor.Interfaces
{
    public interface IOverlay
    {
        void Draw(IRenderContext context);
    }
}
