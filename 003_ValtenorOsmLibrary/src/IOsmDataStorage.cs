namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Entry point for bulk loading; dispose the returned session when finished.
    /// </summary>
    public interface IOsmDataStorage
    {
        /// <summary>
        /// Starts a bulk insert session. Use this interface to insert larger quantities
        /// of OSM data into the underlying storage.
        /// </summary>
        /// <returns></returns>
        IOsmDataBulkInsertSession StartBulkInsertSession();
    }
}
