/*
 * Reads and writes base map feature files for one TypeData. Load forces the base map extension,
 * reads the file, stores the final path on the result and runs the type data over it. Save passes
 * the features straight to the writer. Load reports problems through Trace and its return value,
 * while Save rethrows.
 */
using System;
using System.Diagnostics;
using System.IO;
using PrideLix.Utility;
using TalsaTor.BaseMap.Objects;
using Resources = TalsaTor.Core.Properties.Resources;

namespace TalsaTor.BaseMap.Loader
{
    class FeatureLoader : IFeatureLoader
    {
        public FeatureLoader(TypeData typeData) => TypeData = typeData;

        //---< Properties >----------------------------------------------------
        public TypeData TypeData { get; internal set; }

        //---< Methods >-------------------------------------------------------
        public SimpleFeatureList Load(string fileName)
        {
            try
            {
                // An empty name gives an empty list, but a missing file gives null. FileManager
                // treats only null as a failed preview map load.
                if (StringHelper.IsNullOrEmpty(fileName))
                {
                    Trace.TraceError("FeatureLoader.Load: Error: file name is null load  map items");
                    return new SimpleFeatureList();
                }

                // The extension check ignores case. Any other extension, or none, is replaced:
                // "roads.dat" becomes "roads" plus the base map extension.
                if (!string.Equals(Path.GetExtension(fileName), Resources.ExtMapBasemap, StringComparison.OrdinalIgnoreCase))
                    fileName = Path.ChangeExtension(fileName, Resources.ExtMapBasemap);

                // if file doesn't exist, then fail;
                if (!File.Exists(fileName))
                {
                    Trace.TraceWarning("FeatureLoader.Load: File '{0}' does not exist", fileName);
                    return null;
                }

                var map = BaseMapReader2.Read(fileName);
                // The stored path is the adjusted name, which may differ from the argument.
                map.File = fileName;
                TypeData.Process(map);
                return map;
            }
            catch (Exception e)
            {
                Trace.TraceError("FeatureLoader.Load: Error loading map items from file {0}:\r\n{1}", fileName, e);
                // Read or processing failures return an empty list, not null, so callers cannot
                // tell them apart from an empty file.
                return new SimpleFeatureList();
            }
        }

        //---< Methods >-------------------------------------------------------
        public void Save(SimpleFeatureList features, string fileName)
        {
            // A failing write is traced and thrown on, so the caller keeps its data marked dirty.
            try
            {
                if (StringHelper.IsNullOrEmpty(fileName))
                {
                    Trace.TraceError("FeatureLoader.Save: Error: file name is null load  map items");
                    // An empty name neither writes nor throws.
                    return;
                }

                BaseMapReader2.Save(features, fileName);
            }
            catch (Exception e)
            {
                Trace.TraceError("FeatureLoader.Save: Error saving map items to file {0}:\r\n{1}", fileName, e);
                throw;
            }
        }
    }
}
