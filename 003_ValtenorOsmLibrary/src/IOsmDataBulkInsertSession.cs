using System;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Defines methods for a bulk insertion of large quantities
    /// of OSM data into some data storage.
    /// </summary>
    public interface IOsmDataBulkInsertSession : IDisposable
    {
        /// <summary>
        /// Places a OSM node into a set that should be inserted
        /// in the database at a later stage.
        /// </summary>
        /// <param name="node"></param>
        void AddNode(OsmNode node);


        /// <summary>
        /// Places a OSM relation into a set that should be inserted
        /// in the database at a later stage.
        /// </summary>
        /// <param name="relation"></param>
        void AddRelation(OsmRelation relation);


        /// <summary>
        /// Places a OSM way into a set that should be inserted
        /// in the database at a later stage.
        /// </summary>
        /// <param name="way"></param>
        void AddWay(OsmWay way);
    }
}
