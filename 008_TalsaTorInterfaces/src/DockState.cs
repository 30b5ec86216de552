namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Gets an indication of the docking status of a form.
  /// </summary>
  public enum DockState
  {
    /// <summary>
    /// The dock state is not set.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Values are sequential and not flags, unlike DockAreas, so they cannot be combined.
    /// </summary>
    Float = 1,

    TopAutoHide = 2,

    LeftAutoHide = 3,

    BottomAutoHide = 4,

    RightAutoHide = 5,

    /// <summary>
    /// The item can be docked in the main document area
    /// </summary>
    Document = 6,

    /// <summary>
    /// The form is docked to the top of the main form.
    /// </summary>
    Top = 7,

    /// <summary>
    /// The form is docked to the left of the main form.
    /// </summary>
    Left = 8,

    /// <summary>
    /// The form is docked to the bottom of the main form.
    /// </summary>
    Bottom = 9,

    /// <summary>
    /// The form is docked to the right side of the main form.
    /// </summary>
    Right = 10,

    /// <summary>
    /// The form is not visible and does not have a dock style selected.
    /// </summary>
    Hidden = 11,
    /// <summary>
    /// The docking library's names (WeifenLuo DockState), with the same values.
    /// </summary>
    DockTop = Top,
    DockLeft = Left,
    DockBottom = Bottom,
    DockRight = Right
  }
}
