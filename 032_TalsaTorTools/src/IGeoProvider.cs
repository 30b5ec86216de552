namespace TalsaTor.Tools
{
    /// <summary>
    /// Implemented by providers that look up the location of an IP address
    /// </summary>
    public interface IGeoProvider
    {
        /// <summary>
        /// Gets the provider name
        /// </summary>
        /// <seealso cref="TalsaTor.Geographic.GeographicInfo.SourceName"/>
        string Name { get; }

        /// <summary>
        /// Get the location of an IP address
        /// </summary>
        /// <param name="ipAddress">The IP address to lookup</param>
        /// <returns>The location, or null for unknown</returns>
        LocationInfo GetLocation(string ipAddress);
    }
}
