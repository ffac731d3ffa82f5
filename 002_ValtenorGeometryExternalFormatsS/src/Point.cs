/*
 * Reads a two-dimensional point as X then Y, each an eight-byte little-endian double. The other
 * shape readers call the one-argument Read once for each point they hold.
 */
using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public class Point : Shape
    {
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }
        private double x;
        private double y;
        public override void Read(Stream stream, int contentLength)
        {
            BinaryReader reader = new BinaryReader(stream);
            x = reader.ReadDouble();
            y = reader.ReadDouble();
        }
        public void Read(Stream stream)
        {
            // The override never uses contentLength, so the 0 only fills the parameter.
            Read(stream, 0);
        }
    }
}
