/*
 * Maps a manager type name to a new IMapManager. "File" gives a FileManager; any other name gives
 * null.
 */
namespace TalsaTor.BaseMap.Manager
{
    static class ManagerFactory
    {
        public static IMapManager Create(string type)
        {
            switch (type)
            {
                case "File": return new FileManager();
            }

            return null;
        }
    }
}
