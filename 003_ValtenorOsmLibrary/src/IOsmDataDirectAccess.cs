using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Counts and full enumerations of stored nodes, ways and relations.
    /// </summary>
    public interface IOsmDataDirectAccess
    {
        /// <summary>
        /// Returns the number of nodes.
        /// </summary>
        int NodesCount { get; }

        /// <summary>
		/// Returns the number of relations.
		/// </summary>
		int RelationsCount { get; }

		/// <summary>
		/// Returns the number of ways.
		/// </summary>
		int WaysCount { get; }

        /// <summary>
        /// Enumerates OsmNodes.
        /// </summary>
        IEnumerable<OsmNode> Nodes { get; }

        /// <summary>
		/// Enumerates OsmRelations.
		/// </summary>
		IEnumerable<OsmRelation> Relations { get; }

		/// <summary>
		/// Enumerates OsmWays.
		/// </summary>
		IEnumerable<OsmWay> Ways { get; }
    }
}
