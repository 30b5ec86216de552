namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Form that hosts other forms, which can be shown by reference or by index.
  /// </summary>
  public interface IDockForm : IForm
  {
    void Show(IForm form);

    void Show(int index);

    DockState DockState { get; set; }

  }
}
