/*
 * Presents an OSM way as a polyline feature, with its length taken as the sum of approximate
 * geodetic distances between consecutive points.
 */
using Valtenor.Geometry;

namespace Valtenor.OsmLibrary.Features {
   public class OsmWayAsFeaturePolyline : OsmWayAsFeatureElementBase, IFeaturePolylineElement {
      #region Constructors

      public OsmWayAsFeaturePolyline( OsmWay way, IOsmDataFastAccess osmDataSource )
         : base( way, osmDataSource ) {
      }

      #endregion

      #region IFeaturePolylineElement Members

      public FeatureElementInfo ElementInfo {
         get {
            // Built anew on every read, so Length is recomputed each time.
            return new FeatureElementInfo( "OSM way", Way ) {
               Id = Way.ObjectId,
               Properties = { 
                  { "length", Length }, 
                  { "nodes", Way.NodesCount } 
               }
            };
         }
      }

      public double Length {
         get {
            double length = 0.0;
            // Pairs each point with the next; with fewer than two points the loop never runs and
            // the length is 0.
            for( int i = 0; i < Points.Count - 1; i++ ) {
               length += GeometryUtils.GeodeticDistanceApproximate( Points[ i ], Points[ i + 1 ] );
            }
            return length;
         }
      }

      #endregion
   }
}
