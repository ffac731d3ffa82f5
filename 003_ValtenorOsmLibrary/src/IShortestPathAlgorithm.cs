using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
	/// <summary>
    /// Defines common properties of highway algorithms.
	/// </summary>
	public interface IShortestPathAlgorithm
	{
		/// <summary>
		/// Performs a shortest path search between to provided node IDs and populates
		/// the <see cref="ShortestPath"/> and <see cref="ShortestPathDistance"/> properties.
		/// </summary>
		/// <param name="sourceNodeId">node ID of the shortest path start</param>
		/// <param name="targetNodeId">node ID of the shortest path target</param>
		void FindShortestPath(int sourceNodeId, int targetNodeId);

        /// <summary>
        /// True, if the shortest path has already been calculated and was found.
        /// </summary>
        bool FoundPath { get; }

        /// <summary>
        /// Contains list of integers that are node IDs of edge vertices.
        /// </summary>
        IList<int> ShortestPath { get; }

        /// <summary>
        /// Contains the distance of the shortest path length.
        /// </summary>
        double ShortestPathDistance { get; }
    }
}
