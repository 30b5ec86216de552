using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;

using TalsaTor.Geographic.Properties;

namespace TalsaTor.Geographic
{
	/// <summary>
	/// Definitions come from the bundled SRID resource, keyed by the integer code. Codes that are
	/// unknown or will not parse map to the shared Empty instance.
	/// </summary>
	[DebuggerDisplay("Code = {Code}")]
	public class ProjectionDefinition
	{
		private static ProjectionTable s_table = null;
		
		///<summary>
		/// The ESPG code for WebMercator/Pseudo Mercator
		///</summary>
		public const string WebMercator = "3857";
		///<summary>
		/// The ESPG code for the Popular Visualisation variant of WebMercator (3785).
		///</summary>
		public const string PopularVisualisation = "3785";

		///<summary>
		/// The ESPG code for Geographic Projection, without projection.
		///</summary>
		public const string Geographic = "4326";

		///<summary>
		/// The ESPG code for Equirectangular projection.
		///</summary>
		public const string PlateCaree = "32662";

		static ProjectionDefinition()
		{
			// Empty has code 0 and an empty definition, so its AuthorityCode is an empty string
			// and its AuthorityName is empty.
			Empty = new ProjectionDefinition(0, string.Empty);
		}

		internal ProjectionDefinition(int code, string definition)
		{
			this.Code = code;
			this.Definition = definition;

			// Only the first two colon-separated parts are used. "EPSG:2926:x" still gives the
			// name "EPSG" and the code "2926".
			string[] definitionParts = definition.Split(':');
			if (definitionParts.Length >= 2)
			{
				// normal case, ie: "EPSG:2926"
				this.AuthorityName = definitionParts[0];
				this.AuthorityCode = definitionParts[1];
			}
			else
			{
				// no authority prefix
				this.AuthorityName = "";
				this.AuthorityCode = definitionParts[0];
			}
		}

		///<summary>
		/// The ESPG code for the projection.
		///</summary>
		public int Code { get; internal set; }

    /// <summary>
    /// Gets or sets the authority name.
    /// </summary>
    /// <value>The authority name.</value>
    public string AuthorityName { get; set; }

		/// <summary>
		/// Gets or sets the authority code.
		/// </summary>
		/// <value>The authority code.</value>
		public string AuthorityCode { get; set; } 

		///<summary>
		/// The definition (OGC WKT) of the projection.
		///</summary>
		public string Definition { get; internal set; }

    public Extents Extents { get; set; }

    /// <summary>
    /// When accessed, will read the SRID table from the built-in resource, and store in memory.
    /// </summary>
    private static ProjectionTable Table =>s_table ?? ReadTable();

    /// <summary>
    /// Reads the table.
    /// </summary>
    /// <returns></returns>
    private static ProjectionTable ReadTable()
  	{
			// The table is assigned before it is filled. A second access during the read would see
			// it partly loaded.
			s_table = new ProjectionTable();
	    using (StringReader reader = new StringReader(Resources.SRID))
	    {
		    // implicit method, pull out lines
		    string line = null;
		    do
		    {
			    // A blank line ends the read, so any lines after it are never loaded.
			    line = reader.ReadLine();

			    // stop;
			    if (string.IsNullOrEmpty(line))
				    break;

			    // skip
			    if (line.StartsWith("#"))
				    continue;

			    string[] contents = line.Split(';');
			    // Each line must be "code;definition" with exactly one semicolon. A definition
			    // that itself contains ';' makes the whole line be skipped.
			    if (contents.Length != 2)
				    continue;

			    int code;
			    if (!int.TryParse(contents[0], out code))
				    continue;

			    // duplicate
			    if (s_table.Contains(code))
				    continue;

			    ProjectionDefinition projection = new ProjectionDefinition(code, contents[1]);
			    s_table.Add(projection);
		    }
		    while (!string.IsNullOrEmpty(line));
	    }

	    return s_table;
		}


    /// <summary>
    /// Creates the specified code.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns></returns>
    public static ProjectionDefinition Create(string code)
		{
			int val;
			// The code may carry an EPSG prefix, which is stripped before parsing. Text that still
			// does not parse gives Empty rather than throwing.
			if (!int.TryParse(code.StripEPSG(), out val))
				return Empty;

			return Create(val);
		}

    /// <summary>
    /// Creates the specified val.
    /// </summary>
    /// <param name="val">The val.</param>
    /// <returns></returns>
    public static ProjectionDefinition Create(int val)
		{
			if (Table.Contains(val))
				return Table[val];

			return Empty;
		}

    /// <summary>
    /// Gets an empty instance of the projection.
    /// </summary>
    public static ProjectionDefinition Empty { get; internal set; }

    /// <summary>
    /// Determines whether the specified code is geographic.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns></returns>
    public static bool IsGeographic(string code) => code == Geographic;
	}


	internal class ProjectionTable : KeyedCollection<int, ProjectionDefinition>
	{
    /// <summary>
    /// Determine what the key is based on the item.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <returns></returns>
    protected override int GetKeyForItem(ProjectionDefinition item) => item.Code;
  }


}
