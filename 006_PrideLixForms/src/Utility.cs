using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PrideLix.Forms
{
	/// <summary>
	/// Window colours and icons shared by the custom forms.
	/// </summary>
	public static class Utility
	{
		[DllImport("dwmapi.dll")]
		private static extern int DwmGetColorizationColor(out uint colorizationColor, out bool opaqueBlend);

		/// <summary>
		/// The DWM window colour, fully opaque when <paramref name="opaque"/> is set. Without DWM
		/// (or with composition off) the system caption colour is returned.
		/// </summary>
		public static Color GetWindowColorizationColor(bool opaque)
		{
			try
			{
				if (DwmGetColorizationColor(out uint color, out bool _) != 0)
					return SystemColors.ActiveCaption;
				Color c = Color.FromArgb((int)color);
				return opaque ? Color.FromArgb(255, c) : c;
			}
			catch (DllNotFoundException)
			{
				return SystemColors.ActiveCaption;
			}
		}

		/// <summary>
		/// Icon shown when a form has none of its own.
		/// </summary>
		public static Icon DefaultFormIcon => SystemIcons.Application;
	}
}
