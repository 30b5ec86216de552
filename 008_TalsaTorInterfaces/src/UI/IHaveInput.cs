/*
 * Holds a settable IInputHandler for the item's input.
 */
namespace TalsaTor.Interfaces.UI
{
    public interface IHaveInput
    {
        IInputHandler InputHandler { get; set; }
    }
}
