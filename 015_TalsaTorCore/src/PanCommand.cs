using System;
using TalsaTor.Common;
using TalsaTor.Common.Properties;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// Pans the map form
  /// </summary>
  public class PanCommand : Command
  {
    /// <summary>
    /// Direction to pan
    /// </summary>
    public enum DirectionType { Up,Down,Right,Left }
    /// <summary>
    /// The factor is a fraction of the view; the constructor does not check it, and the default 0.2
    /// pans one fifth.
    /// </summary>
    private readonly float m_factor;
    private readonly DirectionType m_direction;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="direction">the away to pan</param>
    /// <param name="factor">amount to pan (0..1)</param>
    public PanCommand(DirectionType direction, float factor = 0.2f)
    {
      m_factor = factor;
      m_direction = direction;
    }

    /// <summary>
    /// Does the work
    /// </summary>
    /// <param name="controller"></param>
    public override bool Execute(IController controller)
    {
      try
      {
        IMap map = controller.GetActiveMap();
        if (map == null) return false;
        IMapForm form = controller.UIManager.FindWindow(map);
        if (form == null) return false;

        // Up and Right pass positive amounts and Down and Left negative ones, to Pan(x, y).
        switch (m_direction)
        {
          case DirectionType.Up:
            form.Navigator.Pan(0, m_factor);
            break;
          case DirectionType.Down:
            form.Navigator.Pan(0, -m_factor);
            break;
          case DirectionType.Right:
            form.Navigator.Pan(m_factor, 0);
            break;
          case DirectionType.Left:
            form.Navigator.Pan(-m_factor, 0);
            break;
        }
        return true;
      }
      catch (Exception ex)
      {
        Trace.TraceError("PanCommand.Execute: Error\r\n{0}", ex);
        return false;
      }
    }
  }
}
