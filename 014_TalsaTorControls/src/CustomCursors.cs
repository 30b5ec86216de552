using System.Windows.Forms;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Cursors of the map drawing and editing tools.
    /// </summary>
    public static class CustomCursors
    {
        public static Cursor RectangleTool => Cursors.Cross;
        public static Cursor LineTool => Cursors.Cross;
        public static Cursor PencilTool => Cursors.Cross;
        public static Cursor MoveTool => Cursors.SizeAll;
    }
}
