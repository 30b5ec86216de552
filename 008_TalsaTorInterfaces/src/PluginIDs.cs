/*
 * Fixed GUIDs for well-known plugins, so that code can find a plugin by ID, for example through
 * the GetPlugin extension, without depending on its type.
 */
using System;

namespace TalsaTor.Interfaces
{
  public static class PluginIDs
  {
    public static readonly Guid MAP_IMPORT_ID = new Guid("{51AE7E13-7BDF-45D1-99B1-FC68E3F9725F}");
    public static readonly Guid BASE_MAP_IMPORT_ID = new Guid("{D6D4B9D3-062F-43A3-B4AE-65906D0A9F26}");

    public static readonly Guid BABEL_EXPORT_ID = new Guid("67B169D7-A555-4160-9E2F-6C7FA0F8E809");

    public static readonly Guid RASTER_IMPORT_ID = new Guid("4037AB4A-B44C-4E8A-8E25-74F4FB0D4F3C");
    /// <summary>
    /// RASTER_TILES_IMPORT_ID and RASTER_TILE_IMPORT_ID hold the same GUID, so a lookup by either
    /// name finds the same plugin.
    /// </summary>
    public static readonly Guid RASTER_TILES_IMPORT_ID = new Guid("47AB4D55-692A-46DC-8D6A-A2273F0D6267");
    public static readonly Guid RASTER_TILE_IMPORT_ID = new Guid("47AB4D55-692A-46DC-8D6A-A2273F0D6267");

    // KML/KMZ IMporter/Exporter
    public static readonly Guid KML_EXPORT_ID = new Guid("3BD6EDF2-40AA-473e-A178-C293BC40EBD8");
    /// <summary>
    /// KML import and export share one ID, so a lookup by either name returns the same plugin,
    /// while GPX import and export use separate IDs.
    /// </summary>
    public static readonly Guid KML_IMPORT_ID = new Guid("3BD6EDF2-40AA-473e-A178-C293BC40EBD8");
    //GPX Import/Export
    public static readonly Guid GPX_EXPORT_ID = new Guid("B54F9611-3C1A-4ff8-85F8-5FF310D47F9F");
    public static readonly Guid GPX_IMPORT_ID = new Guid("7D024DD4-2ED8-454f-B656-753033884A9A");
    //Feature Exporter
    public static readonly Guid FEATURE_EXPORT_ID = new Guid("8F53B0E1-54F2-4A63-8810-5591FB071D44");
    // Layer Template Exporter
    public static readonly Guid LAYER_TEMPLATE_EXPORT_ID = new Guid("{3CC865F1-45F9-45EB-9AB8-62487F5F512F}");
    // Printer !
    public static readonly Guid PRINT_ID = new Guid("225BCAE5-A61E-4F4A-B2EE-2266B072A5E9");

    public static readonly Guid FEATURES_LAYER_ID = new Guid("682CCA0A-2E00-48b2-8A32-0E68A637E649");

  }
}
