using System.Collections.Generic;
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary.Features
{
	/// <summary>
	/// Extends the <see cref="IFeaturePolygonElement"/> with
	/// properties required to describe a complex multipolygon
	/// element of an OSM feature. This element can contain
	/// both outer and inner polygons.
	/// </summary>
	public interface IFeatureMultipolygonElement : IFeaturePolygonElement
	{
		/// <summary>
        /// Polygons contained in this multipolygon feature element.
		/// </summary>
		IList<IFeaturePolygonElement> OuterPolygons { get; }

		/// <summary>
		/// Polygons contained in this multipolygon feature element.
		/// </summary>
		IList<IFeaturePolygonElement> InnerPolygons { get; }
	}
}
