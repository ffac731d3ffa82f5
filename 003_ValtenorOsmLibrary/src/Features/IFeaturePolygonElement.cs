namespace Valtenor.OsmLibrary.Features
{
    /// <summary>
    /// An area element of a feature.
    /// </summary>
    public interface IFeaturePolygonElement : IFeatureElement
    {
    }
}
