/*
 * Saves a map to a file or a stream and publishes Saving and Saved events through the event broker
 * around the write. Execute picks the target in this order: an explicit file name, then a stream,
 * then the map's own Source or a name chosen in a save dialog. PromptForMapFileName is also used
 * by SaveMapAs. It writes the chosen path into the map's Source and Name.
 */
namespace TalsaTor.Core
{
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using PrideLix.EventBroker;
	using PrideLix.Utility;
	using TalsaTor.Core.Properties;
	using TalsaTor.Data;
	using TalsaTor.Interfaces;

	public class SaveMap : Command<IMap?>
	{
		private IMap? m_map;
		private readonly string? m_fileName;
		private readonly bool m_ui;
		private readonly Stream? m_stream;
		/// <summary>
		/// This one dialog is created lazily and shared by every instance and by
		/// PromptForMapFileName. FileName and InitialDirectory set by one prompt are still there at
		/// the next.
		/// </summary>
		private static SaveFileDialog? s_sfd;

		public SaveMap(IMap? map = null, string fileName = "", bool ui = true)
		{
			m_map = map;
			m_fileName = fileName;
			m_ui = ui;
		}

		/// <summary>
		/// With this constructor m_fileName stays null, so Execute takes the stream branch.
		/// </summary>
		public SaveMap(IMap map, Stream stream, bool ui = true)
		{
			m_map = map;
			m_stream = stream;
			m_ui = ui;
		}

		/// <summary>
		/// Each Saving event is raised just before the write and each Saved event only after it
		/// returns without throwing.
		/// </summary>
		[EventPublication("event:File/Saved")]
		public event EventHandler<StringEventArgs>? FileSaved;

		[EventPublication("event:File/Saving")]
		public event EventHandler<StringEventArgs>? FileSaving;

		[EventPublication("event:Map/Saving")]
		public event EventHandler<MapEventArgs>? MapSaving;

		[EventPublication("event:Map/Saved")]
		public event EventHandler<MapEventArgs>? MapSaved;

		public override IMap? Execute(IController controller)
		{
			Trace.TraceInformation("SaveMap.Execute: \"{0}\"", m_fileName);
			if (m_map == null)
				m_map = controller.Maps.Active;

			if (m_map == null)
			{
				Trace.TraceError("SaveMap.Execute: Error, map is null when trying to save");
				return null;
			}

			try
			{
				using (var scope = new ActivityTracerScope("Save Map"))
				{
					if (m_ui)
						controller.MainForm.Cursor = Cursors.WaitCursor;

					// ensure that the map's extents are saved
					m_map.Viewport = controller.UIManager.FindWindow(m_map)?.Viewport.Extents;

					// When the UI flag is set and the map has no Source, the last branch can open
					// a dialog.
					if (!m_fileName.IsNullOrEmpty())
						SaveToFile(controller, m_fileName);
					else if (m_stream != null)
						SaveToStream(m_stream);
					else
						SaveToFile(controller);
				}
			}
			catch (Exception ex)
			{
				// Exceptions end here, and Execute still returns the map, so callers cannot tell a
				// failed save from a successful one by the return value.
				if (m_ui)
					controller.UIManager.DisplayError(ex, "Error saving map file {0}", m_fileName);
				else
					Trace.TraceError("SaveMap.Execute: error saving file\r\n{0}", ex);
			}
			finally
			{
				// The cursor is reset in finally, so it is restored even when saving throws.
				if (m_ui)
					controller.MainForm.Cursor = Cursors.Default;
			}

			return m_map;
		}

		/// <summary>
		/// Stream saves raise only the map events, not the file events, and pass an empty format
		/// string to the factory.
		/// </summary>
		private IMap? SaveToStream(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException(nameof(stream));

			MapSaving?.Invoke(this, new MapEventArgs(m_map));

			MapFactory.Instance.Save(m_map, stream, "");

			MapSaved?.Invoke(this, new MapEventArgs(m_map));

			return m_map;
		}

		/// <summary>
		/// This parameter hides the field of the same name, so the path resolved below stays local
		/// to this method.
		/// </summary>
		private IMap? SaveToFile(IController controller, string m_fileName = "")
		{
			if (m_fileName.IsNullOrEmpty())
			{
				if (m_ui)
				{
					// give the user a second chance to choose a file name
					if (m_map.Source.IsNullOrEmpty())
						if (PromptForMapFileName(controller, m_map) != DialogResult.OK)
							return null;
				}

				// After a successful prompt Source holds the chosen path. Without UI it may still
				// be empty, which the next check handles.
				m_fileName = m_map.Source;
			}

			// When there is no Source the map's Name is used as the path, with no directory.
			if (m_fileName.IsNullOrEmpty())
				m_fileName = m_map.Name;

			// store the previous name
			var previousName = m_map.Name;
			// A map with no name takes it from the file, so C:\Maps\Roads with any extension
			// becomes Roads.
			if (m_map.Name.IsNullOrEmpty())
				m_map.Name = Path.GetFileNameWithoutExtension(m_fileName);

			try
			{
				MapSaving?.Invoke(this, new MapEventArgs(m_map));
				FileSaving?.Invoke(this, new StringEventArgs(m_fileName));

				// The serializer is chosen by the lower-cased file extension, so upper-case
				// extensions match the same one.
				MapFactory.Instance.Save(m_map, m_fileName, Path.GetExtension(m_fileName).ToLower());

				FileSaved?.Invoke(this, new StringEventArgs(m_fileName));
				MapSaved?.Invoke(this, new MapEventArgs(m_map));

				return m_map;
			}
			catch (Exception e)
			{
				Trace.TraceVerbose("SaveMap.SaveToFile error:\r\n{0}", e);
				// A failed save restores the name the map had before, so a name taken from the
				// file name does not stick.
				m_map.Name = previousName;
				throw;
			}
			finally
			{
			}
		}

		private static SaveFileDialog GetSaveDialog()
		{
			// Later calls reuse the cached dialog and do not rebuild the filter.
			if (s_sfd is { } sfd)
				return sfd;

			s_sfd = new SaveFileDialog();
			// Serializers A with .a and B with .b produce "A|*.a|B|*.b|", and the last pipe is
			// then removed.
			var buffer = new StringBuilder();
			foreach (var serializer in MapFactory.Instance.Serializers)
				buffer.AppendFormat("{0}|*{1}|", serializer.Name, serializer.Extension);

			// remove the trailing pipe "|"
			buffer.Remove(buffer.Length - 1, 1);

			s_sfd.DefaultExt = "*" + Resources.ExtMapFile;
			s_sfd.Filter = buffer.ToString();
			s_sfd.InitialDirectory = OS.CurrentDirectory;
			return s_sfd;
		}

		internal static DialogResult PromptForMapFileName(IController controller, IMap map)
		{
			// A null map fails this assertion and would then throw when it reaches map.Source.
			Trace.Assert(map != null);

			var sfd = GetSaveDialog();
			// The dialog is seeded with the file and folder of an existing Source, or else with
			// the map name plus the map file extension.
			if (!map.Source.IsNullOrEmpty())
			{
				sfd.FileName = Path.GetFileName(map.Source);
				sfd.InitialDirectory = Path.GetDirectoryName(map.Source);
			}
			else if (!map.Name.IsNullOrEmpty())
			{
				sfd.FileName = map.Name + Resources.ExtMapFile;
			}

			// On any result other than OK the map is left unchanged.
			var result = sfd.ShowDialog(controller.MainForm);
			if (result != DialogResult.OK)
				return result;

			// fill in the appropriate information
			map.Source = sfd.FileName;
			// The map's Name is overwritten with the chosen file name without extension, even if
			// it already had one.
			map.Name = Path.GetFileNameWithoutExtension(sfd.FileName);
			return DialogResult.OK;
		}
	}
}
