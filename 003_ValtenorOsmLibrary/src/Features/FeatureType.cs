/*
 * Kinds of feature geometry: point, line, area, or any of these.
 */
namespace Valtenor.OsmLibrary.Features
{
    public enum FeatureType
    {
        Any,
        Point,
        Line,
        Area
    }
}
