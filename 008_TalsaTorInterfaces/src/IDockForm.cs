namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Form that hosts other forms, which can be shown by reference or by index.
  /// </summary>
  public interface IDockForm : IForm
  {
    void Show(IForm form);

    void Show(int index);
    /// <summary>
    /// Shows the form itself in the given dock state.
    /// </summary>
    void Show(DockState dockState);

    DockState DockState { get; set; }

  }
}
