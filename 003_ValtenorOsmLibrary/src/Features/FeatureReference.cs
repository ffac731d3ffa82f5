namespace Valtenor.OsmLibrary.Features
{
    /// <summary>
    /// Identifies a feature to load.
    /// </summary>
    public class FeatureReference
    {
    }
}
