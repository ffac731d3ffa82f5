namespace Valtenor.OsmLibrary
{
	/// <summary>
	/// Single-object writes where an existing ID is replaced. Bulk loads go through
	/// IOsmDataStorage.StartBulkInsertSession.
	/// </summary>
	public interface IOsmDataFastStorage
	{
		/// <summary>
		/// Adds a new OSM node object to a storage. If the storage already contains an object with the same ID, the object is replaced.
        /// Do not use this method when inserting larger quantities of data.
        /// <seealso cref="IOsmDataStorage.StartBulkInsertSession"/>
		/// </summary>
		/// <param name="node"></param>
        void AddNode(OsmNode node);

		/// <summary>
		/// Adds a new OSM relation object to a storage. If the storage already contains an object with the same ID, the object is replaced.
        /// Do not use this method when inserting larger quantities of data.
        /// <seealso cref="IOsmDataStorage.StartBulkInsertSession"/>
        /// </summary>
		/// <param name="relation"></param>
		void AddRelation(OsmRelation relation);

		/// <summary>
		/// Adds a new OSM way object to a storage. If the storage already contains an object with the same ID, the object is replaced.
        /// Do not use this method when inserting larger quantities of data.
        /// <seealso cref="IOsmDataStorage.StartBulkInsertSession"/>
		/// </summary>
		/// <param name="way"></param>
		void AddWay(OsmWay way);

        /// <summary>
        /// Removes all stored objects.
        /// </summary>
        void Clear();

        /// <summary>
        /// Drops ways that reference node IDs not present in the storage.
        /// </summary>
        void RemoveWaysWithMissingNodes();
    }
}
