using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;
using PrideLix.WorkItem;
using TalsaTor.BaseMap.Loader;
using TalsaTor.BaseMap.Objects;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using Resources = TalsaTor.Core.Properties.Resources;

namespace TalsaTor.BaseMap.Manager
{
    /// <summary>
    /// Serves base map features from an index of map files. It loads the files that cover a view,
    /// thins them when too many are loaded, and falls back to an overview (preview) map.
    /// </summary>
    class FileManager : IMapManager
    {
        //---< Constructors >--------------------------------------------------
        public FileManager() { }

        //---< Fields >--------------------------------------------------------
        private const short K_NUM_LEVELS = 3;
        /// <summary>
        /// This limit is used twice: it is the match count at which Query switches to the preview
        /// map, and the number of loaded level lists kept after thinning.
        /// </summary>
        private const int K_MAX_FILES = 20;
        private SimpleFeatureList m_previewMap;
        private IndexMapType m_index;
        private IFeatureLoader m_featureLoader;

        //---< Properties >----------------------------------------------------
        public BaseMapConfig BaseMapConfig { get; internal set; }

        /// <summary>
        /// Before the index loads, this returns an empty Extents rather than null.
        /// </summary>
        public Extents Extents => m_index == null ? new Extents() : m_index.Extents;

        /// <summary>
        /// Before the loader exists, this returns a new empty TypeData rather than null.
        /// </summary>
        public TypeData TypeData => m_featureLoader == null ? new TypeData() : m_featureLoader.TypeData;

        public IProjection Projection { get; internal set; }

        /// <summary>
        /// The items returned by the last query.
        /// </summary>
        public IList<SimpleFeature> Items => m_itemsToDraw;

        private bool m_isInitialized = false;

        //---< Methods >-------------------------------------------------------
        //---< IMapManager >---------------------------------------------
        /// <summary>
        /// Initialize the map manager to load map BaseMapConfig from file for the current region.
        /// </summary>
        public void Initialize(BaseMapConfig baseMapConfig, IProjection projection, IStyleManager styleManager)
        {
            // Once a full Initialize has succeeded, later calls are ignored.
            if (m_isInitialized)
                return;

            Trace.TraceInformation("FileManager.Initialize: Initializing map set manager");

            this.BaseMapConfig = baseMapConfig;
            this.Projection = projection;
            
            // first load the type data to load stuff
            Initialize(styleManager);
        }

        /// <summary>
        /// This overload only records the config. It loads nothing and does not mark the manager
        /// initialized.
        /// </summary>
        public void Initialize(BaseMapConfig config)
        {
            if (m_isInitialized)
                return;

            BaseMapConfig = config;
        }

        //---< IMapManager >---------------------------------------------
        private SimpleFeatureList m_itemsToDraw = new SimpleFeatureList {Loaded = true};
        private readonly Extents m_lastExtents = new Extents();

        /// <summary>
        /// Query  the map items that intersect the specified extent.
        /// </summary>
        /// <param name="extents">The query extents.</param>
        /// <param name="level">The level of map item detail to return.</param>
        /// <returns>The list of matching map items.</returns>
        public IList<SimpleFeature> Query(Extents extents, short level = -1)
        {
            // Valid levels are 0 to K_NUM_LEVELS - 1, which is 0 to 2. The value -1 or anything
            // out of range is recomputed from the extents.
            if (level == -1 || level >= K_NUM_LEVELS) level = GetLevel(extents);

            m_itemsToDraw = new SimpleFeatureList { Loaded = true };
            if (extents.IsEmpty) return m_itemsToDraw;
            if (m_index == null) return m_itemsToDraw;

            // get the index entries that intersect the extents
            var entries = m_index.Query(extents, level);
            // Entries without a file are dropped before counting, so they do not count toward the
            // limit.
            entries.RemoveAll(x => StringHelper.IsNullOrEmpty(x.File));
            // With no matching files, or 20 or more of them, the preview map is queried instead of
            // loading files.
            if (entries.Count == 0 || entries.Count >= K_MAX_FILES)
            {
                // The preview level is inverted: query level 0 reads preview level 3, and query
                // level 2 reads preview level 1.
                if (m_previewMap == null) return null;
                m_itemsToDraw.AddRange(m_previewMap.Query(extents, (short)(K_NUM_LEVELS - level)));
                return m_itemsToDraw;
            }

            LoadFiles(extents, level, entries);
            foreach (var entry in entries) m_itemsToDraw.AddRange(entry.Query(extents, level));

            // Culling runs after the results are gathered, so any unloading cannot empty this
            // result.
            CullLoadedFiles();
            // If the loaded files give nothing, level-0 preview features are shown instead.
            if (m_itemsToDraw.Count == 0 && m_previewMap != null)
                m_itemsToDraw.AddRange(m_previewMap.Query(extents).Where(x => x.Level == 0));
            
            // ensure there are no null items in the collection.
            m_itemsToDraw.RemoveAll(x => x == null);

            return m_itemsToDraw;
        }
        
        /// <summary>
        /// Select the features that hit the position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="pixelSize">The pixel size in meters, which is used to deterine a threshold.</param>
        /// <returns></returns>
        public IList<SimpleFeature> SelectItems(PointDType position, double pixelSize)
        {
            var selectedItems = new List<SimpleFeature>();
            if (m_index == null) return selectedItems;

            // The hit tolerance is ten pixels. For example, a pixel size of 2 m gives a 20 m
            // threshold, and the search box is grown by that amount.
            var threshold = pixelSize * 10;
            var extent = new Extents(position, position, "").Inflate(threshold, threshold);

            // first get the selected item from the previously loaded items
            var itemsToSearch = m_itemsToDraw.Query(extent).Where(x => x.Level == 0).ToList();
            // This first searches only the features from the last Query, then the preview map.
            selectedItems = itemsToSearch.Where(x => x.Hit(position, threshold)).ToList();

            // if there are no loaded items, then use the prview map
            if (selectedItems.Count == 0 && m_previewMap != null)
            {
                // select the items that hit the position
                itemsToSearch = m_previewMap.Query(extent).Where(x => x.Level == 0).ToList();
                selectedItems.AddRange(itemsToSearch.Where(x => x.Hit(position, threshold)));
            }

            // remove item type 75
            selectedItems.RemoveAll(x => x.Code == 75);

            // if there are mulitple item types, select only the points, or else only the lines
            var isPointFound = false;
            var isLineFound = false;
            // Points take precedence, so the loop stops at the first point. Lines only matter when
            // no point was hit.
            foreach (var item in selectedItems)
            {
                if (item is PointFeature)
                {
                    isPointFound = true;
                    break;
                }

                if (item is LineFeature)
                    isLineFound = true;
            }

            // The result keeps points if any were hit, otherwise lines if any were hit, otherwise
            // every remaining hit.
            if (isPointFound) selectedItems.RemoveAll(x => !(x is PointFeature));
            else if (isLineFound) selectedItems.RemoveAll(x => !(x is LineFeature));

            return selectedItems;
        }

        /// <summary>
        /// Select the items that intersect the extents.
        /// </summary>
        /// <param name="extents">The extents.</param>
        /// <returns></returns>
        public IList<SimpleFeature> SelectItems(Extents extents)
        {
            // This searches only the last Query result. Invalid extents give an empty list.
            return extents.IsValid() ? m_itemsToDraw.Query(extents).Where(x => x.Level == 0).ToList() : new List<SimpleFeature>();
        }

        public void Save()
        {
            try
            {
                foreach (var indexEntry in m_index.Entries.Entry)
                    indexEntry.Save(m_featureLoader);
            }
            catch (Exception e)
            {
                Trace.TraceError("FileManager.Save: error:\r\n{0}", e);
                throw;
            }
        }

        private static short GetLevel(Extents extents)
        {
            return 0;
        }

        /// <param name="styleManager">The styel manager to apply the style data.</param>
        internal void Initialize(IStyleManager styleManager)
        {
            var typeData = TypeData.Load(BaseMapConfig.TypeDataFileName, styleManager);
            // Any early return below leaves m_isInitialized false, so a later Initialize call
            // retries the whole sequence.
            if (typeData == null)
            {
                Trace.TraceError("FileManager.Initialize: Error: Style data failed to load from{0}",
                    BaseMapConfig.TypeDataFileName);
                return; // failed to load the type data
            }

            m_featureLoader = new FeatureLoader(typeData);
            if (m_featureLoader == null)
            {
                Trace.TraceError("FileManager.Initialize: Error: item loader could not be created");
                return;
            }

            Trace.TraceInformation("FileManager.Initialize: Loading the index map \"{0}\"", BaseMapConfig.IndexFileName);
            m_index = Serializable<IndexMapType>.FromFile(BaseMapConfig.IndexFileName);
            if (m_index == null)
            {
                Trace.TraceError("FileManager.Initialize: Error: index map failed to load from {0}", BaseMapConfig.IndexFileName);
                return; // failed to load the index file
            }
            if (m_index.Entries == null || m_index.Entries.Count == 0)
            {
                Trace.TraceError("FileManager.Initialize: Error: index contains no entries from {0}", BaseMapConfig.IndexFileName);
                return; // failed to load the index file
            }

            // load the preview map
            var entry = m_index.Entries.FirstOrDefault(x => x.IsOverviewSpecified && x.IsOverview);
            // If no entry is flagged as the overview, the first entry whose name contains "Index
            // Map" is used.
            if (entry == null)  entry = m_index.Entries.FirstOrDefault(x => x.Name.Contains("Index Map"));
            if (entry != null)
            {
                Trace.TraceInformation("FileManager.Initialize: Loading the preview map \"{0}\"", entry.File);
                m_previewMap = m_featureLoader.Load(BaseMapConfig.GetMapFileName(entry.File));
                if (m_previewMap == null)
                {
                    Trace.TraceError("FileManager.Initialize: Error: preview map failed to load from {0}", 
                        BaseMapConfig.GetMapFileName(entry.File));
                    return; // failed to load the preview map file
                }
            }
            else
            {
                // Initialization stops here without a preview map, because Query and SelectItems
                // fall back to it.
                Trace.TraceError("FileManager.Initialize: Error: could not find preview map");
                return;
            }

            // When projection reports a non-zero result, the projected preview map is written back
            // over its source file. A failing write is traced by the loader; the map still shows.
            if (m_previewMap.Project(Projection) != 0)
                try { m_featureLoader.Save(m_previewMap, BaseMapConfig.GetMapFileName(entry.File)); } catch { }
            // The index is built after projection, so it matches the coordinates that queries use.
            m_previewMap.Index();

            m_isInitialized = true;
        }

        private void LoadFiles(Extents extents, short level, List<IndexEntryType> entries)
        {
            if (extents == null) throw new ArgumentNullException(nameof(extents));

            // check if any of the entries aren't loaded
            int count = entries.Where(x => !x.IsLoaded(level)).Count();
            // If every entry is already loaded at this level, nothing is reloaded.
            if (count == 0) return;

            m_lastExtents.Clear();

            // load the items
            foreach (var entry in entries)
                entry.Load(level, m_featureLoader, BaseMapConfig);
        }

        /// <summary>
        /// Thinning starts only when more than K_MAX_FILES level lists are loaded. It runs as a
        /// background work item so Query does not wait for it.
        /// </summary>
        private void CullLoadedFiles()
        {
            Statistics.Instance.NumberOfFiles = m_index.NumFilesLoaded;
            if (Statistics.Instance.NumberOfFiles <= 1) return;
            if (Statistics.Instance.NumberOfFiles <= K_MAX_FILES) return;
            new WorkItemTask("Thin Loaded Files", t => ThinFiles()).Start();
        }

        private void ThinFiles()
        {
            try
            {
                // Each loaded level of each entry counts separately. The oldest by Timestamp are
                // cleared until K_MAX_FILES remain, so 26 loaded clears the 6 oldest.
                var loaded = new List<SimpleFeatureList>();
                foreach (var entry in m_index.Entries.Entry)
                    loaded.AddRange(entry.Levels.Where(x => x != null && x.Loaded));

                // unload 'old' entries
                loaded.OrderBy(x => x.Timestamp).Take(loaded.Count() - K_MAX_FILES)
                    .ToList().ForEach(x => x.Clear());

                Statistics.Instance.NumberOfFiles = m_index.NumFilesLoaded;
            }
            catch (Exception e)
            {
                // This runs on a work item thread, so errors are traced instead of thrown.
                Trace.TraceError("Error pruning loaded files:\r\n{0}", e);
            }
        }
    }
}
