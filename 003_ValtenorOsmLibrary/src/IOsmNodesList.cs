using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
	/// Describes properties common to OSM Way and OSM Area objects.
	/// </summary>
	public interface IOsmNodesList : IOsmFeature
	{
		/// <summary>
		/// True, if this object is area. This assumption is made
		/// from several conditions, depending on OSM object type.
		/// </summary>
		bool IsClosed { get; }

		/// <summary>
		/// Number of nodes in this ndoes list.
		/// </summary>
		int NodesCount { get; }

		/// <summary>
		/// Node IDs in this node list.
		/// </summary>
		IList<int> Nodes { get; }
	}
}
