/*
 * Keeps a registry of projection factories by name and a cache of created projections keyed by
 * name and SRS. The static constructor fills the registry before first use; Create checks the
 * cache, then asks the named factory and stores its result, so repeated calls with the same name
 * and SRS return the same object.
 */
using System;
using System.Collections.Generic;

namespace TalsaTor.Geographic.Projections
{
    public static class ProjectionFactory
    {
        /// <summary>
        /// Keyed by the factory's Name; a second factory with an already registered name is never
        /// stored.
        /// </summary>
        private static readonly Dictionary<string, IProjectionFactory> m_dictionary = new Dictionary<string, IProjectionFactory>();
        /// <summary>
        /// Keyed "name|srs"; e.g. Create("PlateCaree") uses the key "PlateCaree|". Entries are
        /// never removed.
        /// </summary>
        private static readonly Dictionary<string, IProjection> m_cache = new Dictionary<string, IProjection>();

        /// <summary>
        /// Registers the built-in projections: "MS", "PlateCaree", "TransverseMercator" and
        /// "Web Mercator".
        /// </summary>
        static ProjectionFactory()
        {
            Register(new MSProjection());
            Register(new PlateCareeProjection());
            Register(new TransverseMercatorProjection());
            Register(new WebMercatorProjection());
        }

        public static IProjection Create(string name) => Create(name, string.Empty);

        public static IProjection Create(string name, string srs)
        {
            try
            {
                // Strip out the EPSG: prefix.
                srs = srs.StripEPSG();

                // build the key for this projection
                string key = name + "|" + srs;
                if (m_cache.ContainsKey(key))
                    return m_cache[key];

                if (!m_dictionary.ContainsKey(name))
                    throw new ArgumentException("ProjectionFactory: projection not registered", key);

                IProjection rslt = m_dictionary[name].Create(srs);
                m_cache.Add(key, rslt);

                return rslt;
            }
            catch (Exception error)
            {
                Trace.TraceError("ProjectionFactory.Create: Error creating projection {0} (parameter {1}):\r\n{2}", name, srs, error);
                throw;
            }
        }

        public static bool Register(IProjectionFactory factory)
        {
            if (factory == null)
                throw new NullReferenceException("Factory is null");

            if (m_dictionary.ContainsKey(factory.Name))
            {
                Trace.TraceWarning("ProjectionFactory.Register: factory \"{0}\" of type {1} is already in the projection registry", factory.Name,
                    factory.GetType());
                // A duplicate name keeps the first registration and still reports true.
                return true;
            }

            m_dictionary.Add(factory.Name, factory);

            Trace.TraceVerbose("ProjectionFactory.Register: Registered factory \"{0}\" of type {1} in the projection registry", factory.Name, factory.GetType());

            return true;
        }

        /// <summary>
        /// Succeeds only if a factory named "GDALProjection" has been registered; the WKT text
        /// becomes both the factory parameter and part of the cache key.
        /// </summary>
        public static IProjection CreateFromWkt(string wkt) => Create("GDALProjection", wkt);

        public static IProjection CreateFromWkt(string name, string wkt) => Create(name, wkt);
    }
}
