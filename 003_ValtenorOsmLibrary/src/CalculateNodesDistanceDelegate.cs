using System.Diagnostics.CodeAnalysis;
using Valtenor.OsmLibrary.Utilities;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Calculates the distance between two nodes along a graph edge.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    public delegate double CalculateNodesDistanceDelegate(OsmWaysGraph2Edge edge, int startNodeId, int endNodeId);
}
