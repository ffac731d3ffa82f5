namespace Valtenor.OsmLibrary.Features
{
    /// <summary>
    /// A line element of a feature.
    /// </summary>
    public interface IFeaturePolylineElement : IFeatureElement
    {
        /// <summary>
        /// Length of the line in metres.
        /// </summary>
        double Length { get; }
    }
}
