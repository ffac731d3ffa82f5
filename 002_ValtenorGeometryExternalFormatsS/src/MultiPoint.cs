/*
 * Reads a multipoint record: the bounding box, a point count, then that many XY points. Each point
 * is parsed by Point.Read from the same stream, so the stream position moves on in step with
 * binaryReader. Both the points and the box have settable properties.
 */
using System.Collections.Generic;
using System.IO;

namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public class MultiPoint : Shape
    {
        public Point[] Points
        {
            get { return points; }
            set { points = value; }
        }
        public BoundingBox BoundingBox
        {
            get { return boundingBox; }
            set { boundingBox = value; }
        }
        private BoundingBox boundingBox = new BoundingBox();
        private Point[] points;
        public override void Read(Stream stream, int contentLength)
        {
            BinaryReader binaryReader = new BinaryReader(stream);

            boundingBox.Read(binaryReader);

            int numPoints = binaryReader.ReadInt32();
            // A negative count is rejected, but zero is allowed and leaves Points as an empty
            // array.
            if (numPoints < 0)
            {
                throw new InvalidDataException("Negative point count in shape record.");
            }

            List<Point> pointList = new List<Point>();
            for (int i = 0; i < numPoints; i++)
            {
                Point point = new Point();
                point.Read(stream);
                pointList.Add(point);
            }
            points = pointList.ToArray();
        }        
    }
}
