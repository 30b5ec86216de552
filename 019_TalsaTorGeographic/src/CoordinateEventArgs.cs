using System;
using System.Diagnostics;

namespace TalsaTor.Geographic
{
  /// <summary>
  /// Encapsulates a coordinate as a single event object.
  /// </summary>
  public class CoordinateEventArgs : EventArgs
  {
    /// <summary>
    /// Graphic point associated with the graphic event.
    /// </summary>
    public Coordinate Coordinate { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinateEventArgs"/> class.
    /// </summary>
    [DebuggerStepThrough]
    public CoordinateEventArgs() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="CoordinateEventArgs"/> class.
    /// </summary>
    /// <param name="coordinate">A <see cref="Coordinate"/> to initialize the event with.</param>
    [DebuggerStepThrough]
    public CoordinateEventArgs(Coordinate coordinate)
    {
      // The coordinate is stored by reference, so handlers see later changes made to it.
      Coordinate = coordinate;
    }
  }
}
