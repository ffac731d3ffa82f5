using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// An area: its outline is the way itself, and its holes are other ways, by ID.
    /// </summary>
    public class OsmAreaWithHoles : OsmWay
    {
        private readonly List<int> holeWayIds = new List<int>();

        public OsmAreaWithHoles(int areaId)
            : base(areaId)
        {
        }

        public IList<int> HoleWayIds
        {
            get { return holeWayIds; }
        }

        public void AddHoleWayId(int wayId)
        {
            holeWayIds.Add(wayId);
        }
    }
}
