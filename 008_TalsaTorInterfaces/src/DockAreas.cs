using System;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Gets or sets the zones of the main form in which an item can be docked.
  /// </summary>
  [Serializable, Flags]
  public enum DockAreas
  {
    /// <summary>
    /// Values are bit flags and can be combined; None means the item cannot be docked.
    /// </summary>
    None = 0,
    // Float
    Float = 1,
    // Docking to any side of the main form
    Left = 2,
    Right = 4,
    Top = 8,
    Bottom = 16,
    //and document
    Document = 32,
    //and all combinations of sides
    Borders = Left | Top | Bottom | Right,
    /// <summary>
    /// Left and right only.
    /// </summary>
    Sides = Right | Left,
    TopBottom = Top | Bottom,
    /// <summary>
    /// Every side together with Float and Document.
    /// </summary>
    All = Float | Borders | Document,
    /// <summary>
    /// The docking library's names (WeifenLuo DockAreas), with the same values.
    /// </summary>
    FloatWindow = Float,
    DockLeft = Left,
    DockRight = Right,
    DockTop = Top,
    DockBottom = Bottom,
    AnyDockArea = All
  }
}
