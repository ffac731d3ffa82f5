using System.Diagnostics.CodeAnalysis;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Lookup of single objects by ID. What the getters return for an ID that is not stored is left
    /// to the implementation, so the Has methods can be checked first.
    /// </summary>
    public interface IOsmDataFastAccess
    {
        /// <summary>
        /// Returns an OSM Node object based on the input ID.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        OsmNode GetNode(int nodeId);

        /// <summary>
        /// Returns an OSM Relation object based on the input ID.
        /// </summary>
        /// <param name="relationId"></param>
        /// <returns></returns>
        OsmRelation GetRelation(int relationId);

        /// <summary>
        /// Returns an OSM Way object based on the input ID.
        /// </summary>
        /// <param name="wayId"></param>
        /// <returns></returns>
        OsmWay GetWay(int wayId);

        /// <summary>
        /// Checks if a OSM Node object exists in the data storage.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        bool HasNode(int nodeId);

        /// <summary>
        /// Checks if a OSM Relation object exists in the data storage.
        /// </summary>
        /// <param name="relationId"></param>
        /// <returns></returns>
        bool HasRelation(int relationId);

        /// <summary>
        /// Checks if a OSM Way object exists in the data storage.
        /// </summary>
        /// <param name="wayId"></param>
        /// <returns></returns>
        bool HasWay(int wayId);
    }
}
