/*
 * Icon choices for message forms, with None first at 0.
 */
namespace TalsaTor.Interfaces
{
    public enum MessageFormIcons
    {
        None,
        Error,
        Information,
        Warning,
        Question
    }
}
