namespace TalsaTor.Common
{
    /// <summary>
    /// A print preview zoom level as a combo box item.
    /// </summary>
    public class ZoomType
    {
        readonly string m_text;

        public ZoomType(double zoom, string text)
        {
            Zoom = zoom;
            m_text = text;
        }

        /// <summary>The zoom factor (1 = 100%); -1 fits the whole page.</summary>
        public double Zoom { get; }

        /// <summary>True for a zoom of 0, which sets nothing.</summary>
        public bool IsEmpty => Zoom == 0;

        public override string ToString() => m_text;

        /// <summary>Whole page, then 10% to 500%.</summary>
        public static ZoomType[] StandardZoomLevels { get; } =
        {
            new ZoomType(-1, "Whole Page"), new ZoomType(0.1, "10%"), new ZoomType(0.25, "25%"),
            new ZoomType(0.5, "50%"), new ZoomType(0.75, "75%"), new ZoomType(1, "100%"),
            new ZoomType(1.5, "150%"), new ZoomType(2, "200%"), new ZoomType(5, "500%"),
        };
    }
}
