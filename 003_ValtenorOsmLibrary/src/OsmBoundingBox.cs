namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A bounding box given in OSM data.
    /// </summary>
    public class OsmBoundingBox
    {
    }
}
