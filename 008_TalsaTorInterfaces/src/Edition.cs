using System;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Flag values, so an item can target several editions at once.
  /// </summary>
  [Flags]
  public enum Edition
  {
    None = 0,
    /// <summary>
    /// Any is a separate bit, not a union of the others; it has to be tested on its own.
    /// </summary>
    Any = 1,
    Light = 2,
    Standard = 4,
    Professional = 8,
    Enterprise = 16,
    Developer = 32,
    Debug = 64
  }
}
