using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Query access that returns sets of objects selected by IDs or query parameters.
    /// </summary>
    public interface IOsmDataQueryAccess
    {
		/// <summary>
		/// Gets a list of ways based on provided way IDs.
		/// </summary>
		/// <param name="wayIds"></param>
		/// <returns></returns>
		IList<OsmWay> GetWays(IEnumerable<int> wayIds);

		/// <summary>
		/// Queries the storage for nodes based on given query parameters.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		IEnumerable<OsmNode> QueryNodes(OsmDataQueryParameters parameters);

		/// <summary>
		/// Queries the storage for relations based on given query parameters.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		IEnumerable<OsmRelation> QueryRelations(OsmDataQueryParameters parameters);

		/// <summary>
		/// Queries the storage for ways based on given query parameters.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		IEnumerable<OsmWay> QueryWays(OsmDataQueryParameters parameters);
	}
}
