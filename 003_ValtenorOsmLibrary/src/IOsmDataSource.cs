using System;
using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// This interface contains methods required by the <see cref="WaysToPolylinesConsolidator"/> class.
    /// </summary>
    public interface IOsmDataSource : IDisposable
    {
        /// <summary>
        /// Node lists used to build geometry; this file's own summary names
        /// WaysToPolylinesConsolidator, and MultipolygonRelationsProcessor also depends on it.
        /// </summary>
        IList<OsmNode> ListNodesForPolyline(OsmConsolidatedPolyline polyline);
        IList<OsmNode> ListNodesForWay(int wayId);
        /// <summary>
        /// Used to fetch a relation's member ways.
        /// </summary>
        IList<OsmWay> ListRelationMemberWays(int relationId);
	}
}
