namespace TalsaTor.Controls
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Core;
    using Interfaces;

    public partial class OpenFiles
    {
        /// <summary>
        /// Open map files as maps of their own instead of importing them into the target.
        /// </summary>
        private readonly bool m_favorMaps;

        /// <summary>
        /// Prompt the user for the files to import.
        /// </summary>
        public OpenFiles() : this((string[])null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filenames">Files to open, null to prompt for them</param>
        /// <param name="destination">Layer container to add layers to</param>
        /// <param name="favorMaps">Open map files as maps</param>
        /// <param name="zoomTo">Zoom to extent of imported layer</param>
        public OpenFiles(string[] filenames, ILayerContainer destination, bool favorMaps, bool zoomTo = false)
            : this(filenames, destination, zoomTo) => m_favorMaps = favorMaps;

        /// <summary>
        /// Opens the map files of the list as maps and takes them out of the list.
        /// </summary>
        private List<ILayer> OpenMaps(IController controller)
        {
            var maps = m_files.Where(x => MapFactory.Instance.Extensions.Contains(Path.GetExtension(x))).ToList();
            m_files.RemoveAll(maps.Contains);
            return maps.Select(x => controller.Execute(new OpenMap(x, true, true)))
                .Where(x => x != null)
                .SelectMany(x => x.Layers)
                .ToList();
        }
    }
}
