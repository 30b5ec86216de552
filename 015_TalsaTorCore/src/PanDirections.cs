namespace TalsaTor.Core
{
  /// <summary>
  /// Pan Up command
  /// </summary>
  public class PanUp : PanCommand
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public PanUp() : base(DirectionType.Up)
    {}
  }

  /// <summary>
  /// Pan Down command
  /// </summary>
  public class PanDown : PanCommand
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public PanDown() : base(DirectionType.Down)
    {}
  }

  /// <summary>
  /// Pan Right command
  /// </summary>
  public class PanRight : PanCommand
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public PanRight() : base(DirectionType.Right)
    {}
  }

  /// <summary>
  /// Pan left command
  /// </summary>
  public class PanLeft : PanCommand
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public PanLeft() : base(DirectionType.Left)
    {}
  }
}
