namespace TalsaTor.Common
{
    /// <summary>
    /// The fonts of the style library, shared through <see cref="Singleton{T}"/>.
    /// </summary>
    public sealed partial class FontManager
    {
        FontManager()
        {
        }
    }
}
