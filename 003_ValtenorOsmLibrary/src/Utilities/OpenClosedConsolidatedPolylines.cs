/*
 * Holds one consolidation result: closed polylines in an ordered list that keeps duplicates, and
 * open ones in a set. The properties return the live collections, not copies.
 */
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace Valtenor.OsmLibrary.Utilities
{
    public class OpenClosedConsolidatedPolylines
    {
        private List<OsmConsolidatedPolyline> closedPolylines = new List<OsmConsolidatedPolyline>();
        /// <summary>
        /// A set, so adding the same open polyline again has no effect; the consolidator offers
        /// each open polyline once per endpoint.
        /// </summary>
        private Set<OsmConsolidatedPolyline> openPolylines = new Set<OsmConsolidatedPolyline>();

        public IList<OsmConsolidatedPolyline> ClosedPolylines
        {
            get
            {
                return this.closedPolylines;
            }
        }


        public ICollection<OsmConsolidatedPolyline> OpenPolylines
        {
            get
            {
                return this.openPolylines;
            }
        }


        public void AddClosedPolyline(OsmConsolidatedPolyline polyline)
        {
            this.closedPolylines.Add(polyline);
        }


        public void AddOpenPolyline(OsmConsolidatedPolyline polyline)
        {
            this.openPolylines.Add(polyline);
        }
    }
}
