/*
 * Adds a compressed map format: when startup actions run, a plugin registers a serializer with
 * MapFactory under the compressed-map extension. That serializer wraps an XmlMapSerializer,
 * writing its XML output into a single zip entry and, when loading, reading the XML back from the
 * first entry of the archive. Cancel and StyleManager pass straight through to the wrapped
 * serializer, so settings made on the wrapper reach the XML code.
 */
using System.Diagnostics;

using ICSharpCode.SharpZipLib.Zip;

using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Serializers
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class CompressedXml : PluginBase, IStartupAction
    {
        public CompressedXml() :
           base("{D9BD6AFB-D939-4635-A99A-B2A5405F37D0}",
                "Compressed XML Serializer",
                "Save and load compressed XML files")
        {
            Priority = 200;
            ShouldUnload = true;
        }

        public void Starting()
        {
            // A fresh serializer is registered each time Starting runs; Exiting is empty and
            // undoes nothing.
            MapFactory.Instance.Register(new CompressedXmlMapSerializer(), Core.Properties.Resources.ExtCompressedMapFile);
        }

        public void Exiting()
        {
        }
    }

    class CompressedXmlMapSerializer : IMapSerializer
    {
        public CompressedXmlMapSerializer()
        {
            // use an internal XmlMapSerializer
            Internal = new XmlMapSerializer();
        }

        #region IMapSerializer Members

        public string Name
        {
            get
            {
                return Core.Properties.Resources.ExtCompressedMapFile_Description;
            }
        }

        public string Extension
        {
            get
            {
                return Core.Properties.Resources.ExtCompressedMapFile;
            }
        }

        public void Cancel()
        {
            Internal.Cancel();
        }

        /// <summary>
        /// The wrapped XmlMapSerializer does all XML reading and writing, while this class adds
        /// only the zip layer around it.
        /// </summary>
        XmlMapSerializer Internal { get; set; }

        public IStyleManager StyleManager
        {
            get
            {
                return Internal.StyleManager;
            }
            set
            {
                Internal.StyleManager = value;
            }
        }

        public void Serialize(IMap map, string fileName)
        {
            using (var stream = new ZipOutputStream(System.IO.File.OpenWrite(fileName)))
            {
                stream.SetLevel(5); // 0 - store only to 9 - means best compression

                // The entry is named after the target file and stamped with the current UTC time.
                ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(fileName))
                {
                    DateTime = System.DateTime.UtcNow
                };
                stream.PutNextEntry(entry);
                // PutNextEntry must come first so the XML bytes land inside this entry; disposing
                // the zip stream at the end of the using block then finishes the archive.
                Internal.Serialize(map, stream);
            }
        }
        public void Serialize(IMap map, System.IO.Stream stream)
        {
            using (var outStream = new ZipOutputStream(stream))
            {
                outStream.SetLevel(5); // 0 - store only to 9 - means best compression

                // The entry name comes from the map's Source, so the map must implement IHistory
                // or the cast throws InvalidCastException.
                ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(((IHistory)map).Source))
                {
                    DateTime = System.DateTime.UtcNow
                };
                outStream.PutNextEntry(entry);
                Internal.Serialize(map, outStream);
            }
        }

        public IMap Deserialize(string fileName)
        {
            using (var stream = new ZipInputStream(System.IO.File.OpenRead(fileName)))
            {
                // Only the first entry is read; an archive with no entries yields null rather than
                // an exception.
                ZipEntry entry = stream.GetNextEntry();
                if (entry == null)
                    return null;

                return Internal.Deserialize(stream);
            }
        }

        public IMap Deserialize(System.IO.Stream stream)
        {
            using (var inStream = new ZipInputStream(stream))
            {
                ZipEntry entry = inStream.GetNextEntry();
                if (entry == null)
                    return null;

                return Internal.Deserialize(inStream);
            }
        }

        #endregion IMapSerializer Members
    }
}
