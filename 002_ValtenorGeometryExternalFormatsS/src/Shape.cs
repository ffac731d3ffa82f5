using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    /// <summary>
    /// Base of the shapefile shape types; each reads one record's content (little-endian).
    /// </summary>
    public abstract class Shape
    {
        public abstract void Read(Stream stream, int contentLength);
    }
}
