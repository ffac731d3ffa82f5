using System.Collections.Generic;
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Data with bounding boxes. CalculateBounds recomputes every call, so call it rarely.
    /// </summary>
    public interface IOsmDataWithBounds
    {
        /// <summary>
		/// Number of bounding boxes. This is likely to be 0 or 1.
		/// </summary>
		int BoundingBoxesCount { get; }

		/// <summary>
		/// Enumerates OSM bounding boxes.
		/// </summary>
		IEnumerable<OsmBoundingBox> BoundingBoxes { get; }

		/// <summary>
		/// Adds a bounding box object to the underlying data source.
		/// </summary>
		/// <param name="boundingBox"></param>
        void AddBoundingBox(OsmBoundingBox boundingBox);

		/// <summary>
		/// Calculates bounds of all the data in the data source. 
		/// The calculation is performed every time the method is called. when used, the methods should be called very rarely
		/// or when the data source is completely read.
		/// </summary>
		/// <returns></returns>
		Bounds2 CalculateBounds();
	}
}
