/*
 * Selection, editing and drawing state of an item, held both as one ItemState and as separate
 * flags with setter methods.
 */
namespace TalsaTor.Interfaces
{
  public interface IHasState
  {
    ItemState State { get; set; }

    bool IsSelected { get; set; }

    bool IsEditing { get; set; }

    bool IsDrawing { get; set; }

    void Select();

    void Unselect();

    void Edit(bool val);

    void Draw(bool val);

    bool Hidden { get; }

    bool ReadOnly { get; }

  }
}
