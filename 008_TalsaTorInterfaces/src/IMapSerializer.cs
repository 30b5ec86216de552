/*
 * Reads and writes an IMap as a file or a stream, naming its format and file extension, with a
 * settable StyleManager and a Cancel call.
 */
using System.IO;

namespace TalsaTor.Interfaces
{
    public interface IMapSerializer
    {
        string Name { get; }
        string Extension { get; }
        IStyleManager StyleManager { get; set; }

        void Serialize(IMap map, string fileName);

        void Serialize(IMap map, Stream stream);

        IMap Deserialize(string fileName);

        IMap Deserialize(Stream stream);

        void Cancel();
    }
}
