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
    Debug = 64,
    Premium = 128,
    Express = 256,
    Desktop = 512,
    GPS = 1024,
    PAID = 2048,
    ADVANCED = 4096,
    PLUS = 8192,
    Foundation = 16384,
    /// <summary>
    /// Short and mixed-case names for the editions above.
    /// </summary>
    Pro = Professional,
    Advanced = ADVANCED,
    StandardOrProfessional = Standard | Professional,
    StandardProfessionalOrBasic = Light | Standard | Professional,
    /// <summary>
    /// Every edition bit, so a plugin requiring All is available in any edition.
    /// </summary>
    All = Any | Light | Standard | Professional | Enterprise | Developer | Debug | Premium | Express | Desktop | GPS | PAID | ADVANCED | PLUS | Foundation
  }
}
