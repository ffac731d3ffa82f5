/*
 * Computes the axis-aligned box of a point sequence in one pass of the constructor; the four
 * properties then only read the result, which never changes.
 */
using System;
using System.Collections.Generic;

namespace Valtenor.Geometry
{
    /// <summary>
    /// The axis-aligned box around a set of points.
    /// </summary>
    public class Bounds2
    {
        /// <summary>
        /// Starts inverted so the first point sets all four values. For example, the points (1,5)
        /// and (3,2) give MinX 1, MinY 2, MaxX 3 and MaxY 5. With no points the box stays inverted,
        /// with MinX greater than MaxX.
        /// </summary>
        private double minX = double.MaxValue;
        private double minY = double.MaxValue;
        private double maxX = double.MinValue;
        private double maxY = double.MinValue;

        public Bounds2(IEnumerable<Point2<double>> points)
        {
            foreach (Point2<double> point in points)
            {
                minX = Math.Min(minX, point.X);
                minY = Math.Min(minY, point.Y);
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
            }
        }

        public double MinX
        {
            get { return minX; }
        }

        public double MinY
        {
            get { return minY; }
        }

        public double MaxX
        {
            get { return maxX; }
        }

        public double MaxY
        {
            get { return maxY; }
        }
    }
}
