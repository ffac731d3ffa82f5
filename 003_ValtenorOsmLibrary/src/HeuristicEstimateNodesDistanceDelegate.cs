using System.Diagnostics.CodeAnalysis;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Estimates the distance between two nodes.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    public delegate double HeuristicEstimateNodesDistanceDelegate(int startNodeId, int endNodeId);
}
