/*
 * Holds the four extents of a shapefile bounding box, filled in by Read from a binary stream.
 */
using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public class BoundingBox
    {
        private double xMin;
        private double yMin;
        private double xMax;
        private double yMax;

        public double Xmin
        {
            get { return xMin; }
        }

        public double Ymin
        {
            get { return yMin; }
        }

        public double Xmax
        {
            get { return xMax; }
        }

        public double Ymax
        {
            get { return yMax; }
        }

        /// <summary>
        /// Reads four doubles in the order Xmin, Ymin, Xmax, Ymax, little-endian as BinaryReader
        /// reads them, so the reader must stand at the box's first byte and moves on 32 bytes.
        /// </summary>
        public void Read(BinaryReader binaryReader)
        {
            xMin = binaryReader.ReadDouble();
            yMin = binaryReader.ReadDouble();
            xMax = binaryReader.ReadDouble();
            yMax = binaryReader.ReadDouble();
        }
    }
}
