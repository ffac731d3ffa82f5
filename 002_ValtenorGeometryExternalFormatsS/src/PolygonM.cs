/*
 * Reads a measured polygon record: the bounding box, a part count and a point count, the part
 * integers, the XY points, then an M range and one M value per point. Point.Read works on the same
 * stream as binaryReader, so each block starts where the previous one ended. Only the bounding box
 * is public; parts, points and the M data stay in private fields.
 */
using System.Collections.Generic;
using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public class PolygonM : Shape
    {
        public BoundingBox BoundingBox
        {
            get { return boundingBox; }
            set { boundingBox = value; }
        }
        private BoundingBox boundingBox = new BoundingBox();
        private int[] parts;
        private Point[] points;
        private double mMin;
        private double mMax;
        private double[] mArray;
        public override void Read(Stream stream, int contentLength)
        {
            BinaryReader binaryReader = new BinaryReader(stream);
            boundingBox.Read(binaryReader);            
            int numParts = binaryReader.ReadInt32();
            int numPoints = binaryReader.ReadInt32();
            if (numParts < 0 || numPoints < 0)
            {
                throw new InvalidDataException("Negative part or point count in shape record.");
            }

            List<int> partList = new List<int>();
            for (int i = 0; i < numParts; i++)
            {
                partList.Add(binaryReader.ReadInt32());
            }
            parts = partList.ToArray();

            List<Point> pointList = new List<Point>();
            for (int i = 0; i < numPoints; i++)
            {
                Point point = new Point();
                point.Read(stream);
                pointList.Add(point);
            }
            points = pointList.ToArray();
            mMin = binaryReader.ReadDouble();
            mMax = binaryReader.ReadDouble();
            // mArray is sized from numPoints, so it stays parallel to points. For 2 points, 16
            // bytes of range come before 16 bytes of M values.
            mArray = new double[numPoints];
            for (int i = 0; i < numPoints; i++)
            {
                mArray[i] = binaryReader.ReadDouble();
            }
        }
    }
}
