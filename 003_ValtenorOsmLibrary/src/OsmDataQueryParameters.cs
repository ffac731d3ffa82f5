namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Parameters of a query for OSM objects.
    /// </summary>
    public class OsmDataQueryParameters
    {
    }
}
