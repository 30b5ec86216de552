/*
 * Adds a lookup that returns the color a ColorBlend gives at a position, by linear interpolation
 * between its two neighbouring stops.
 */
using System;
using System.Linq;
using PrideLix.Utility;
using System.Windows.Forms;

namespace TalsaTor.Raster
{
    public static class Extensions
    {
        /// <summary>
        /// Stop i is the first whose position reaches pos, capped at the last stop, so Positions
        /// must ascend. The fraction is clamped to 0..1, so positions outside the range return the
        /// end colors. With positions 0, 0.5 and 1 and red values 0 then 255, pos 0.25 gives i = 1
        /// and fraction 0.5, so red is Math.Round(127.5) = 128.
        /// </summary>
        public static System.Drawing.Color GetColor(this System.Drawing.Drawing2D.ColorBlend blend, float pos)
        {
            if (blend.Colors.Length != blend.Positions.Length)
                throw new ArgumentException("Colors and Positions arrays must be of equal length");
            // at least two colors must exist
            if (blend.Colors.Length < 2)
                throw new ArgumentException("At least two colors must be defined in the ColorBlend");
            // find the right number
            int i = 1;
            while (i < blend.Positions.Length - 1 && blend.Positions[i] < pos) i++;
            // this is the percentage from i-1 to i.
            float lerp_pct = (pos - blend.Positions[i-1]) / (blend.Positions[i] - blend.Positions[i-1]);
            // clamp that value
            lerp_pct = Math.Max(lerp_pct, 0.0f);
            lerp_pct = Math.Min(lerp_pct, 1.0f);
            // now we can do the shitty linear interpolation
            int r = (int) Math.Round(blend.Colors[i-1].R * (1.0f - lerp_pct) + blend.Colors[i].R * lerp_pct);
            int g = (int)Math.Round(blend.Colors[i - 1].G * (1.0f - lerp_pct) + blend.Colors[i].G * lerp_pct);
            int b = (int)Math.Round(blend.Colors[i - 1].B * (1.0f - lerp_pct) + blend.Colors[i].B * lerp_pct);
            int a = (int)Math.Round(blend.Colors[i - 1].A * (1.0f - lerp_pct) + blend.Colors[i].A * lerp_pct);

            return System.Drawing.Color.FromArgb(a,r,g,b);
        }
    }
}
