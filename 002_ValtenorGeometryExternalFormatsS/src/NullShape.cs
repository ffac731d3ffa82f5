/*
 * Stands for a record with no geometry, and Read consumes no bytes.
 */
using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public class NullShape : Shape
    {
        public override void Read(Stream stream, int contentLength)
        {
        }
    }
}
