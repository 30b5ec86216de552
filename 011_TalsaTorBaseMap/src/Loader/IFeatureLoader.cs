using TalsaTor.BaseMap.Objects;

namespace TalsaTor.BaseMap.Loader
{
  /// <summary>
  /// Interface IFeatureLoader
  /// </summary>
  internal interface IFeatureLoader
  {
    /// <summary>
    /// Loads the specified file name.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>SimpleFeatureList.</returns>
    SimpleFeatureList     Load(string fileName);
    /// <summary>
    /// Writes the given list to fileName. The list calls this only when it is marked dirty.
    /// </summary>
    void                  Save(SimpleFeatureList features, string fileName);

    /// <summary>
    /// Gets the type data.
    /// </summary>
    TypeData              TypeData { get; }
  }
}
