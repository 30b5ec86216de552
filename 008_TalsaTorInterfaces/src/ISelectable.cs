/*
 * Selection state as a property, plus explicit Select and Unselect calls.
 */
namespace TalsaTor.Interfaces
{
    public interface ISelectable
    {
        bool Selected { get; set; }
        void Select();
        void Unselect();
    }
}
