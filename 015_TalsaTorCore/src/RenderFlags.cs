using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
	/// <summary>Provides rendering control flags, such as flags important for poster rendering.</summary>
    internal class RenderFlags : IRenderFlags
	{
		/// <summary>Constructs an instance of the RenderFlags class.</summary>
        public RenderFlags() => DPI = 96;
		
		/// <summary>Gets/Sets if selected EO's are rendered as selected.</summary>
        public bool Selected { get; set; }

		/// <summary>Gets or sets the DPI layout window.</summary>
        public float DPI { get; set; }

		/// <summary>Determines whether this instance is in tile poster mode</summary>
        public bool Tiles { get; set; }

		/// <summary>Determines whether this instance is in poster mode</summary>
        public bool Poster { get; set; }

		/// <summary>The number of rows</summary>
        public int PagesX { get; set; }

		/// <summary>The number of columns.</summary>
        public int PagesY { get; set; }

		/// <summary>Gets or sets the current x tile.</summary>
        public int CurrentX { get; set; }

		/// <summary>Gets or sets the current y tile.</summary>
        public int CurrentY { get; set; }

		/// <summary>Determines whether when rendering the grid it should be skipped.</summary>
        public bool NoGrid { get; set; }

		/// <summary>Determines whether [in print mode].</summary>
        public bool Print { get; set; }

		/// <summary>Determines whether [feature extents poster rendering].</summary>
        public bool FeatureExtents { get; set; }
    }
}
