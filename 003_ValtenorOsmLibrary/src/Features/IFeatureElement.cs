/*
 * Tagged element of a feature that exposes its bounds and element info.
 */
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary.Features
{
    public interface IFeatureElement : ITaggedObject
    {
        Bounds2 Bounds { get; }
        FeatureElementInfo ElementInfo { get; }
    }
}
