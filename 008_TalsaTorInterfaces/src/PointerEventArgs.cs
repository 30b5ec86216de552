/*
 * Pointer event data for a map view, pairing a position in projected map coordinates with an
 * optional WinForms mouse event in screen pixels. When it is built without mouse data, Button is
 * None, Clicks, Delta, X and Y are 0, and ScreenPosition is a default PointFType, so handlers can
 * read all of them without null checks.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.Geographic;

namespace TalsaTor.Interfaces
{
  [Serializable]
  public class PointerEventArgs : EventArgs
  {
    private readonly MouseEventArgs m_mouseEventArgs;
    private readonly Coordinate     m_coordinate;
    private readonly IMapView       m_view;

    [DebuggerStepThrough]
    public PointerEventArgs(IMapView view, Coordinate projectedPosition)
    {
      m_view = view;
      m_coordinate = projectedPosition;
    }

    [DebuggerStepThrough]
    public PointerEventArgs(IMapView view, MouseEventArgs mouseEventArgs, Coordinate projectedPosition)
    {
      m_mouseEventArgs = mouseEventArgs;
      m_coordinate = projectedPosition;
      m_view = view;
    }

    public MouseButtons Button => m_mouseEventArgs == null ? MouseButtons.None : m_mouseEventArgs.Button;

    public int Clicks => m_mouseEventArgs == null ? 0 : m_mouseEventArgs.Clicks;

    public int Delta => m_mouseEventArgs == null ? 0 : m_mouseEventArgs.Delta;

    /// <summary>
    /// Both constructors set ProjectedPosition, whereas X and Y are screen coordinates and not map
    /// coordinates.
    /// </summary>
    public Coordinate ProjectedPosition => m_coordinate;

    public PointFType ScreenPosition => m_mouseEventArgs == null ? new PointFType() : new PointFType(m_mouseEventArgs.X, m_mouseEventArgs.Y);

    public float X => m_mouseEventArgs == null ? 0 : m_mouseEventArgs.X;

    public float Y => m_mouseEventArgs == null ? 0 : m_mouseEventArgs.Y;

    public IMapView View => m_view;
  }
}
