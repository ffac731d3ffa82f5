/*
 * Reads a point record with height and measure as four consecutive doubles, in the order X, Y, Z,
 * M, and keeps them in private fields.
 */
using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public class PointZ : Shape
    {
        private double x;
        private double y;
        private double z;
        private double m;
        public override void Read(Stream stream, int contentLength)
        {
            BinaryReader binaryReader = new BinaryReader(stream);

            x = binaryReader.ReadDouble();
            y = binaryReader.ReadDouble();
            z = binaryReader.ReadDouble();
            m = binaryReader.ReadDouble();
        }
    }
}
