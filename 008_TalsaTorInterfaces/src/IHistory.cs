using System;
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Provenance metadata. The ReadOnly attributes affect only property grid editing; the setters
  /// remain public.
  /// </summary>
  public interface IHistory
  {
    // Modifier: source and/or readonly refer to something outside of this system.
    [Category("Data"), Description("Souce (if available) of item")]
    string Source { get; set; }

    //The item's version, when version control is provided.
    [ReadOnly(true), Category("Data"), Description("Version of item, for version control")]
    string Version { get; set; }

    // The date the geometry was created
    [ReadOnly(true), Category("Data"), Description("Date/Time the item was created")]
    DateTime Created { get; set; }

    // The person who created this item - on this machine, won't work for networks (yet).
    [ReadOnly(true), Category("Data"), Description("The machine name/username of who created the item")]
    string CreatedBy { get; set; }

    // Indicates if created date/ person who created is set.
    bool CreatedSpecified { get; set; }

    // The last date the geometry was modified
    [ReadOnly(true), Category("Data"), Description("Date/Time when the item was last edited")]
    DateTime Modified { get; set; }

    /// <summary>
    /// Who last modified the item, filled in together with ModifiedSpecified.
    /// </summary>
    [ReadOnly(true), Category("Data"), Description("Machine name/user name of who modified the item")]
    string ModifiedBy { get; set; }

    // Indicates if modified date/ person who modified is set.
    bool ModifiedSpecified { get; set; }
  }
}
