/*
 * Checks that shapefile record readers consume exactly their record body and reject bad counts.
 * Each body is built in memory with BinaryWriter, which writes doubles and ints little-endian.
 * Box, Points and Range write the bounding box, the point pairs and a min/max/values range.
 * Read<T> passes a body to Shape.Read with its length in 16-bit words and checks where the stream
 * stops. Records supplies one body per shape type. NegativeCounts supplies bodies with a negative
 * part or point count, which must raise InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Valtenor.Geometry.ExternalFormats.Shapefiles;
using Xunit;

namespace Tests.Shapefiles
{
    public class ShapeReadTests
    {
        private static byte[] Content(Action<BinaryWriter> write)
        {
            // The writer is disposed before ToArray, which also closes the MemoryStream.
            // MemoryStream still allows ToArray once closed, so the written bytes come back
            // intact.
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                write(writer);
            }
            return stream.ToArray();
        }

        private static void Box(BinaryWriter w)
        {
            // Four doubles, 32 bytes, in the order Xmin, Ymin, Xmax, Ymax that the MultiPoint
            // bounding box check expects.
            w.Write(-1.5); w.Write(-2.5); w.Write(3.5); w.Write(4.5);
        }

        private static void Points(BinaryWriter w, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Point i is (i + 0.25, i + 0.75) and takes 16 bytes, so point 2 is (2.25, 2.75).
                w.Write(i + 0.25); w.Write(i + 0.75);
            }
        }

        private static void Range(BinaryWriter w, int count)
        {
            // A min of 0 and a max of 10, then count values 0, 2, 4, and so on, giving 16 + 8 ×
            // count bytes.
            w.Write(0.0); w.Write(10.0);
            for (int i = 0; i < count; i++)
            {
                w.Write(i * 2.0);
            }
        }

        /// <summary>
        /// Reads the content followed by a byte that is not part of the record, and checks the
        /// shape stops right after its record.
        /// </summary>
        private static T Read<T>(T shape, byte[] content) where T : Shape
        {
            var stream = new MemoryStream();
            stream.Write(content, 0, content.Length);
            // A stray byte after the body. A reader that reads past its record moves the position
            // beyond content.Length and fails the check below.
            stream.WriteByte(0xEE);
            stream.Position = 0;
            // The record length is given in 16-bit words, so a 24-byte PointM body gives 12.
            shape.Read(stream, content.Length / 2);
            Assert.Equal(content.Length, stream.Position);
            return shape;
        }

        public static IEnumerable<object[]> Records()
        {
            // A null shape has an empty body, so its length is 0 and the position must stay at 0.
            yield return new object[] { new NullShape(), new byte[0] };
            yield return new object[] { new PointM(), Content(w => { w.Write(1.0); w.Write(2.0); w.Write(3.0); }) };
            yield return new object[] { new PointZ(), Content(w => { w.Write(1.0); w.Write(2.0); w.Write(3.0); w.Write(4.0); }) };
            // Box 32 + count 4 + two points 32 + M range 32 = 100 bytes, a length of 50 words.
            yield return new object[] { new MultiPointM(), Content(w => { Box(w); w.Write(2); Points(w, 2); Range(w, 2); }) };
            yield return new object[] { new MultiPointZ(), Content(w => { Box(w); w.Write(2); Points(w, 2); Range(w, 2); Range(w, 2); }) };
            yield return new object[] { new PolygonM(), Content(w => { Box(w); w.Write(2); w.Write(3); w.Write(0); w.Write(1); Points(w, 3); Range(w, 3); }) };
            // Part count 2, point count 3, part starts 0 and 1, one part type per part, then the
            // points and two ranges of three values each.
            yield return new object[] { new MultiPatch(), Content(w => { Box(w); w.Write(2); w.Write(3); w.Write(0); w.Write(1); w.Write((int)MultiPatchPartType.OuterRing); w.Write((int)MultiPatchPartType.InnerRing); Points(w, 3); Range(w, 3); Range(w, 3); }) };
        }

        [Theory]
        [MemberData(nameof(Records))]
        public void EachShapeTypeReadsExactlyItsRecord(Shape shape, byte[] content)
        {
            Read(shape, content);
        }

        [Fact]
        public void ReadValuesComeBackFromPointMultiPointAndPolygon()
        {
            Point point = Read(new Point(), Content(w => { w.Write(16.5); w.Write(48.25); }));
            Assert.Equal(16.5, point.X);
            Assert.Equal(48.25, point.Y);

            MultiPoint multiPoint = Read(new MultiPoint(), Content(w => { Box(w); w.Write(3); Points(w, 3); }));
            Assert.Equal(new[] { -1.5, -2.5, 3.5, 4.5 }, new[] { multiPoint.BoundingBox.Xmin, multiPoint.BoundingBox.Ymin, multiPoint.BoundingBox.Xmax, multiPoint.BoundingBox.Ymax });
            Assert.Equal(3, multiPoint.Points.Length);
            Assert.Equal(2.25, multiPoint.Points[2].X);
            Assert.Equal(2.75, multiPoint.Points[2].Y);

            // Two parts over five points, starting at 0 and 3. Point 4 is (4.25, 4.75).
            Polygon polygon = Read(new Polygon(), Content(w => { Box(w); w.Write(2); w.Write(5); w.Write(0); w.Write(3); Points(w, 5); }));
            Assert.Equal(3.5, polygon.BoundingBox.Xmax);
            Assert.Equal(new[] { 0, 3 }, polygon.Parts);
            Assert.Equal(5, polygon.Points.Length);
            Assert.Equal(4.75, polygon.Points[4].Y);
        }

        public static IEnumerable<object[]> NegativeCounts()
        {
            // Each body ends right after its counts, so the readers must refuse them before any
            // point data is read.
            yield return new object[] { new MultiPoint(), Content(w => { Box(w); w.Write(-1); }) };
            yield return new object[] { new MultiPointM(), Content(w => { Box(w); w.Write(-1); }) };
            yield return new object[] { new MultiPointZ(), Content(w => { Box(w); w.Write(-1); }) };
            yield return new object[] { new Polygon(), Content(w => { Box(w); w.Write(-1); w.Write(3); }) };
            yield return new object[] { new PolygonM(), Content(w => { Box(w); w.Write(1); w.Write(-3); }) };
            yield return new object[] { new MultiPatch(), Content(w => { Box(w); w.Write(-2); w.Write(0); }) };
        }

        [Theory]
        [MemberData(nameof(NegativeCounts))]
        public void NegativePartOrPointCountIsRefused(Shape shape, byte[] content)
        {
            // No trailing byte here; the stream holds the body alone.
            Assert.Throws<InvalidDataException>(() => shape.Read(new MemoryStream(content), content.Length / 2));
        }
    }
}
