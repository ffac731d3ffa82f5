using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Valtenor.OsmLibrary.Utilities
{
    /// <summary>
    /// Consolidates relations ways from a OsmData class to
    /// closed or nonclosed collections of ways.
    /// </summary>
    public class OsmRelationWaysConsolidator
    {
        /// <summary>
        /// Consolidates ways from a give OSM relation into two collections - the closed
        /// and the nonclosed ways.
        /// </summary>
        /// <param name="relationId"></param>
        /// <param name="osmData"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public OpenClosedConsolidatedPolylines ConsolidateRelationsWays(int relationId, IOsmDataSource osmData)
        {
            // The consolidator is created per call, so no state is shared between calls.
            IList<OsmWay> ways = osmData.ListRelationMemberWays(relationId);
            WaysToPolylinesConsolidator waysConsolidator = new WaysToPolylinesConsolidator();

            return waysConsolidator.Consolidate(ways);
        }
    }
}
