using System.Collections.Generic;
using Valtenor.OsmLibrary.Features;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Describes the public properties of a <see cref="LinesGraph"/>.
    /// </summary>
    public interface ILinesGraph
    {

        /// <summary>
        /// Polylines contained in this tile feature.
        /// </summary>
        IList<IFeaturePolylineElement> Polylines { get; }
    }
}
