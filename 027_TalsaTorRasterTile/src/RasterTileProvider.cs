using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using PrideLix.GDAL;
using PrideLix.Utility;
using BruTile;
using BruTile.Cache;
using TalsaTor.Geographic;
using TalsaTor.GDAL;
using TalsaTor.Tiles;
using Extents = TalsaTor.Geographic.Extents;

namespace TalsaTor.Raster.Tile
{
    // Provides tiles based on a raster file on the fly
    // >> usage
    //    > explicit caller must call Close to destroy the class-level GDALImage instances
    // ~ this provider can be accessed by multiple worker threads simultaneously, therefore a new
    //   GDALImage instance is created for each worker thread. For a single process,
    //   memory usage can double, but the GDAL dataset is cached (locked) for only the scope of the read.
    //   This results in shorter lock duration and potentially in faster rendering

    /// <summary>
    /// Provides tiles extracted from a single raster dataset
    /// </summary>
    internal class RasterTileProvider : ITileProvider, IDisposable
    {
        private readonly ITileCache<byte[]> m_cache;
        private readonly Dictionary<int, GDALImage> m_handleDict = new Dictionary<int, GDALImage>();

        // c-tor
        public RasterTileProvider(RasterTileConfig configuration, ITileCache<byte[]> tileCache)
        {
            // save the passed in configuration
            Configuration = configuration;
            m_cache = tileCache;
        }

        private RasterTileConfig Configuration { get; set; }

        /// <summary>Get the bytes of an image.</summary>
        /// <param name="tileInfo"></param>
        /// <returns></returns>
        public byte[] GetTile(TileInfo tileInfo)
        {
            // ~ ask the cache if it has the requested tile
            byte[] bytes = m_cache?.Find(tileInfo.Index);

            // A null result, from no coverage or a failed read, is never cached, so such tiles are
            // regenerated on every request.
            if (bytes == null)
            {
                // ~ call our tile generation code
                bytes = GenerateTile(tileInfo);

                // ~ add the generated tile into the cache
                if(bytes!=null) m_cache?.Add(tileInfo.Index, bytes);
            }

            // ~ in either case return the response
            return bytes;
        }

        /// <summary>
        /// Get the bytes of the tile based on the tile info
        /// </summary>
        /// <param name="tileInfo"></param>
        /// <returns>byte[]</returns>
        byte[] GenerateTile(TileInfo tileInfo)
        {
            byte[] result = null;

            try
            {
                // ~ get the dataset (handle) for the current thread
                GDALImage ds = GetDataset();

                // ~ specify the query bounds
                Extents extents = Extents.FromMinMax(tileInfo.Extent.MinX, tileInfo.Extent.MaxX, tileInfo.Extent.MinY,
                    tileInfo.Extent.MaxY,
                    "3857");

                // ~ create an area of intersection between the tile and the dataset
                Extents intersect = Extents.Intersect(extents, ds.GetExtents());

                if (intersect.IsNullOrEmpty()) return null;

                // The query uses the whole tile extent, not the intersection, so partial coverage
                // lands at its true place in the 256x256 tile.
                using (Bitmap img = ds.GetImage(extents, new Size(256, 256)))
                {
                    result = img?.ToBytes(ImageFormat.Png, false);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the caller only ever sees null.
                Trace.TraceError("RasterTileProvider.GenerateTile: Error generating tile {0}:\r\n{1}", tileInfo.Index,
                    e);
            }

            return result;
        }

        internal void Init()
        {
        }

        // called to release all gdal datasets that were created
        internal void Close()
        {
            // After Clear, a thread asking for another tile opens a fresh handle.
            foreach (GDALImage gdalImage in m_handleDict.Values)
                gdalImage.Dispose();

            m_handleDict.Clear();
        }

        private GDALImage GetDataset()
        {
            // The lock guards the dictionary and also spans the open and warp below, so a thread
            // opening its first handle holds up every other thread's lookup until that work ends.
            lock (this)
            {
                // Each managed thread gets its own GDALImage and reuses it for every later tile,
                // so its reads take no lock.
                if (m_handleDict.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                    return m_handleDict[Thread.CurrentThread.ManagedThreadId];

                GDALImage ds = GDALImage.FromFile(Configuration.ResolvedFilePath, true);
                // Tiles are cut in web-mercator (EPSG 3857), so any other source projection is
                // warped once per handle with bilinear resampling.
                if (ds.EPSG != "3857")
                    ds.Warp("3857", OSGeo.GDAL.ResampleAlg.GRA_Bilinear);

                // add this handle to the dictionary
                m_handleDict.Add(Thread.CurrentThread.ManagedThreadId, ds);

                return ds;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~RasterTileProvider()
        {
            // The finalizer path leaves the handles alone, as the objects they refer to may
            // already be finalized.
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // if we're disposing as a result of calling the Dispose method
            if (disposing)
                    Close();
        }
    }
}
