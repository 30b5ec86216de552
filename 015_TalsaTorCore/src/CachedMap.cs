/*
 * Holds one cached map bitmap with the extents and render mode it belongs to. Each CreateImage
 * disposes the previous bitmap before storing the new one; Clear and Dispose release it and leave
 * Image null.
 */
using System;
using System.Drawing;
using TalsaTor.Common;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
	public class CachedMap : IDisposable
	{
		public CachedMap ()
		{
			Extents = new Extents ();
		}

		#region Object Parameters
		public Image Image { get; internal set; }
		public Extents Extents { get; set; }
		public RenderMode RenderMode { get; set; }

		public void Clear ( )
		{
			// RenderMode is left unchanged by Clear.
			Extents?.Clear ();
			Image?.Dispose ();

			Image = null;
		}
		#endregion

		#region Methods
		public bool CreateImage ( Rectangle rect )
		{
			Image?.Dispose ();
			Image = new Bitmap (rect.Width, rect.Height);
			return true;
		}

		public bool CreateImage ( Rectangle rect, Graphics graphics )
		{
			Image?.Dispose ();
			Image = graphics.ToBitmap (rect);
			return true;
		}
		#endregion

		~CachedMap ( )
		{
			Dispose (true);
		}

		public void Dispose ( )
		{
			Dispose (true);
			// Stops the finalizer from running Dispose a second time.
			GC.SuppressFinalize (this);
		}

		private void Dispose ( bool disposing )
		{
			if (disposing)
			{
				Image?.Dispose ();
				Image = null;
			}
		}
	}
}
