using System;

namespace Valtenor.Geometry
{
    public static class GeometryUtils
    {
        private const double EarthRadius = 6371000;

        /// <summary>
        /// Returns the distance in metres between two WGS84 points (X the longitude, Y the latitude,
        /// in degrees) on a sphere, by the haversine formula.
        /// </summary>
        public static double GeodeticDistanceApproximate(Point2<double> point1, Point2<double> point2)
        {
            double latitude1 = DegreesToRadians(point1.Y);
            double latitude2 = DegreesToRadians(point2.Y);
            double sinHalfLatitudeDelta = Math.Sin((latitude2 - latitude1) / 2);
            double sinHalfLongitudeDelta = Math.Sin(DegreesToRadians(point2.X - point1.X) / 2);
            double a = sinHalfLatitudeDelta * sinHalfLatitudeDelta
                + Math.Cos(latitude1) * Math.Cos(latitude2) * sinHalfLongitudeDelta * sinHalfLongitudeDelta;
            return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        private static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
