namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// An OSM node: X is the longitude and Y the latitude, in degrees.
    /// </summary>
    public class OsmNode : OsmObjectBase
    {
        private readonly double x;
        private readonly double y;

        public OsmNode(int nodeId, double x, double y)
            : base(nodeId)
        {
            this.x = x;
            this.y = y;
        }

        public double X
        {
            get { return x; }
        }

        public double Y
        {
            get { return y; }
        }
    }
}
