/*
 * Loads a KML document from a local .kml or .kmz file and holds it, along with an optional
 * progress handler and style manager. The progress handler backs both Increment and IsCancelled,
 * and both do nothing safely when no handler is set. Loading never throws: any read or parse
 * failure yields a null KmlFile.
 */
using System.IO;
using System.Linq;
using PrideLix.Utility;
using SharpKml.Engine;
using TalsaTor.Interfaces;

namespace TalsaTor.Kml
{
	public class KmlConverter
	{
		#region Properties & Fields

		/// <summary>
		/// Holds the archive opened by LoadKmz so that derived types can reach it. It stays unset
		/// for plain KML files.
		/// </summary>
		protected KmzFile m_kmzFile;

		protected IHandleProgress HandleProgress { get; set; }
		public IStyleManager StyleLibrary { get; set; }

		public KmlFile KmlFile { get; }
		protected bool IsCancelled => HandleProgress?.IsCancelled ?? false;
		#endregion

		#region Constructors

		public KmlConverter (string path, IHandleProgress handleProgress = null)
		{
			HandleProgress = handleProgress;
			KmlFile = LoadFromFile (path);
		}

		public KmlConverter(KmlFile file, IHandleProgress handleProgress = null)
		{
		    HandleProgress = handleProgress;
		    KmlFile = file;
		}

		/// <summary>
		/// This overload leaves HandleProgress null, so IsCancelled is always false and Increment
		/// has no effect.
		/// </summary>
		public KmlConverter (KmlFile file, IStyleManager styleManager)
		{
			KmlFile = file;
			StyleLibrary = styleManager;
		}

		#endregion

		#region Methods
		protected void Increment (int inc)
		{
			HandleProgress?.Increment (inc);
		}

		/// <summary>
		/// The extension picks which format to try first; if that attempt fails, the loader tries
		/// KML and then KMZ. For example, "a.KMZ" is lowercased to ".kmz" and tried as a zip first.
		/// A .kml file that fails is read as KML a second time before the KMZ attempt. A null or
		/// empty name returns null.
		/// </summary>
		public KmlFile LoadFromFile (string fileName)
		{
			if (fileName.IsNullOrEmpty ()) return null;

			string extn = Path.GetExtension (fileName).ToLower ();
			KmlFile result;
			if (extn.EndsWith ("kml"))
			{
				result = LoadKml (fileName);
				if (result != null) return result;
			}
			else if (extn.EndsWith ("kmz"))
			{
				result = LoadKmz (fileName);
				if (result != null) return result;
			}
			result = LoadKml (fileName);
			if (result != null) return result;
			result = LoadKmz (fileName);
			if (result != null) return result;

			return null;
		}

		private KmlFile LoadKml (string fileName)
		{
			try
			{
				using (var reader = new StreamReader (fileName))
				{
					return KmlFile.Load (reader);
				}
			}
			catch { return null; }
		}

		private KmlFile LoadKmz (string fileName)
		{
			try
			{
				using (var stream = File.OpenRead (fileName))
				{
					m_kmzFile = KmzFile.Open (stream);
					return m_kmzFile.GetDefaultKmlFile ();
				}
			}
			catch { return null; }
		}

		/// <summary>
		/// This needs a loaded KmlFile with a Root. The total includes the root and every nested
		/// element.
		/// </summary>
		internal int Count () => KmlFile.Root.Flatten().Count();

		#endregion
	}
}
