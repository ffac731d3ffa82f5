using Valtenor.Geometry;

namespace Valtenor.OsmLibrary.Features
{
    /// <summary>
    /// A single point; X and Y give the coordinates without going through Point.
    /// </summary>
    public interface IFeaturePointElement : IFeatureElement
    {
        /// <summary>
        /// Geographical location of this feature point.
        /// </summary>
        Point2<double> Point { get; }
        /// <summary>
        /// X position of this feature point. Fater to use than <see cref="Point"/> property.
        /// </summary>
        double X { get; }
        /// <summary>
        /// Y position of this feature point. Fater to use than <see cref="Point"/> property.
        /// </summary>
        double Y { get; }
    }
}
