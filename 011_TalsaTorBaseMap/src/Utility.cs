/*
 * Helpers for base map display and setup. GetLevel picks a detail level from a pixel size,
 * PluginDataDirectory names the plugin's shared data folder, and Load reads type data from that
 * folder, seeding it from an embedded resource on first use.
 */
namespace TalsaTor.BaseMap
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using TalsaTor.BaseMap.Objects;
    using TalsaTor.Geographic;
    using TalsaTor.Interfaces;
    using PrideLix.Utility;

    static class Utility
    {
        #region Internal Methods
        
        /// <summary>
        /// Exact thresholds fall to the next branch down. Pixel size 60 with 3 levels gives 2,
        /// exactly 50 with 3 levels gives 1, and 150 with 4 levels gives 3.
        /// </summary>
        internal static short GetLevel(double pixelSize, short numLevels)
        {
            // The result never exceeds numLevels minus one for one to four levels; for example,
            // pixel size 200 with 2 levels gives 1, and any size with zero or fewer levels gives
            // 0.
            short level;
            if (pixelSize > 100 && numLevels > 3)
                level = 3;
            else if (pixelSize > 50 && numLevels > 2)
                level = 2;
            else if (pixelSize > 25 && numLevels > 1)
                level = 1;
            else level = 0;
            return level;
        }

        public static string PluginDataDirectory
        {
            get
            {
                // The folder sits under the common application data path, in Plugins with the
                // layer ID as its subfolder name.
                return Path.Combine(PrideLix.Utility.Paths.CommonApplicationData, string.Format("Plugins\\{0}", TalsaTor.BaseMap.Properties.Resources.LayerID));
            } 
        }

        internal static TypeData Load(IStyleManager styleManager)
        {
            try
            {
                // The folder is created first so the default file can be written to it on first
                // use.
                if (!Directory.Exists(PluginDataDirectory))
                    Directory.CreateDirectory(PluginDataDirectory);

                TypeData data;
                var typeDataFile = Path.Combine(PluginDataDirectory, "DefaultTypeData.xml");
                // On first use the embedded type data is written out, and later runs read that
                // file, so edits to it take precedence over the resource.
                if (!File.Exists(typeDataFile))
                {
                    data = Serializer.Deserialize<TypeData>( TalsaTor.BaseMap.Properties.Resources.TypeData );
                    // save 
                    Serializer.SerializeToFile(data, typeDataFile);
                }
                else
                {
                    data = Serializer.DeserializeFromFile<TypeData>( typeDataFile );
                }

                // Dictionaries are built against the given style manager on both paths before the
                // data is returned.
                data.CreateDictionaries(styleManager);
                return data;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error deserializing type data:\r\n{0}", ex);
                // Any failure gives an empty TypeData on which CreateDictionaries has not been
                // called.
                return new TypeData();
            }
        }
        #endregion
    }
}
