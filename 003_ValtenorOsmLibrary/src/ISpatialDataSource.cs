namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A common interface for data sources.
    /// </summary>
    public interface ISpatialDataSource
    {
        /// <summary>
        /// System data sources cannot be dynamically placed in the sequence of data sources.
        /// </summary>
        bool IsSystem { get; }
	}
}
