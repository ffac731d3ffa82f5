/*
 * Turns multipolygon relations into OsmAreaWithHoles objects and records which ways served as
 * outer or inner members. RememberMultipolygonRelation must be called for each relation first. The
 * query methods then answer from the sets and the dictionary it fills, which accumulate across
 * calls and are never cleared. Member ways and their nodes are read through the IOsmDataSource
 * given to the constructor. Members with no recognised role are classified by the sign of
 * CalculateWayOrientation.
 */
using System;
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace Valtenor.OsmLibrary.Utilities
{
    public class MultipolygonRelationsProcessor
    {
        private IOsmDataSource osmDataSource;
        /// <summary>
        /// Keyed by each area's ObjectId as it stands after the outer way has been copied into it;
        /// ListAreasWithHolesForSpecificWay looks it up with a way ID.
        /// </summary>
        private readonly MultiDictionary<int, OsmAreaWithHoles> areasWithHolesDictionary = new MultiDictionary<int, OsmAreaWithHoles>(false);
        private readonly Set<int> waysUsedAsMultipolygonInnerMembers = new Set<int>();
        private readonly Set<int> waysUsedAsMultipolygonOuterMembers = new Set<int>();

        public MultipolygonRelationsProcessor(IOsmDataSource osmDataSource)
        {
            this.osmDataSource = osmDataSource;
        }

        public IEnumerable<OsmAreaWithHoles> ListAreasWithHolesForSpecificWay(int wayId)
        {
            return this.areasWithHolesDictionary[wayId];
        }


        public bool IsWayUsedAsInnerPolygon(int wayId)
        {
            return this.waysUsedAsMultipolygonInnerMembers.Contains(wayId);
        }


        public bool IsWayUsedAsOuterPolygon(int wayId)
        {
            return this.waysUsedAsMultipolygonOuterMembers.Contains(wayId);
        }

        /// <summary>
        /// True when the way was recorded in either role; a way can be in both sets if different
        /// relations used it differently.
        /// </summary>
        public bool IsWayUsedInMultipolygon(int wayId)
        {
            return this.waysUsedAsMultipolygonOuterMembers.Contains(wayId) || this.waysUsedAsMultipolygonInnerMembers.Contains(wayId);
        }

        /// <summary>
        /// Only the first way accepted as outer becomes the area's outline; later outer-role
        /// members are neither copied nor recorded, while every inner-role member becomes a hole.
        /// Members that are not ways, or whose way the data source did not return, are skipped. A
        /// relation with no accepted outer way stores no area, though its inner ways stay recorded.
        /// </summary>
        public void RememberMultipolygonRelation(OsmRelation relation)
        {
            // Starts with ID 0 and is stored only if an outer way is later copied into it.
            OsmAreaWithHoles areaWithHoles = new OsmAreaWithHoles(0);
            bool outerMemberFound = false;
            // Copied into a List so Find can match members by way ID; if an ID appears twice, the
            // first match wins.
            List<OsmWay> ways = new List<OsmWay>(this.osmDataSource.ListRelationMemberWays(relation.ObjectId));
            OsmWay way;
            foreach (OsmRelationMember member in relation.EnumerateMembers())
            {
                if (member.MemberReference.ReferenceType == OsmReferenceType.Way)
                {
                    way = ways.Find(delegate(OsmWay w) { return w.ObjectId == member.MemberReference.ReferenceId; });
                    if (way != null)
                    {
                        // Roles are compared by exact, case-sensitive string equality, so any
                        // other spelling falls through to the orientation branch.
                        if (member.Role == OsmTaggingConstants.RoleOuter)
                        {
                            if (!outerMemberFound)
                            {
                                way.CopyToClone(areaWithHoles);
                                this.waysUsedAsMultipolygonOuterMembers.Add(member.MemberReference.ReferenceId);
                                outerMemberFound = true;
                            }
                        }
                        else
                        {
                            if (member.Role == OsmTaggingConstants.RoleInner)
                            {
                                areaWithHoles.AddHoleWayId(member.MemberReference.ReferenceId);
                                this.waysUsedAsMultipolygonInnerMembers.Add(member.MemberReference.ReferenceId);
                            }
                            else
                            {
                                // Reached for any role other than outer and inner, including an
                                // empty one. An orientation of exactly 0, as returned for fewer
                                // than three nodes, lands in the inner branch.
                                double orientation = CalculateWayOrientation(way);
                                if (orientation < 0)
                                {
                                    // way is oriented clockwise and is going to be treated as an outer way
                                    // if it is the first such outer way found. otherwise it is an untagged inner way.
                                    if (!outerMemberFound)
                                    {
                                        way.CopyToClone(areaWithHoles);
                                        this.waysUsedAsMultipolygonOuterMembers.Add(member.MemberReference.ReferenceId);
                                        outerMemberFound = true;
                                    }
                                }
                                else
                                {
                                    // way is oriented counter clockwise and is going to be treated as an inner way
                                    areaWithHoles.AddHoleWayId(member.MemberReference.ReferenceId);
                                    this.waysUsedAsMultipolygonInnerMembers.Add(member.MemberReference.ReferenceId);
                                }
                            }
                        }
                    }
                }
            }

            if (outerMemberFound)
            {
                this.areasWithHolesDictionary.Add(areaWithHoles.ObjectId, areaWithHoles);
            }
        }


        /// <summary>
        /// Returns the cross product at the lowest vertex: positive for a counterclockwise turn in
        /// a y-up frame, negative for clockwise, and 0 for degenerate input. Example: closed way
        /// (0,0),(1,0),(0,1),(0,0) gives count 3 and lowest vertex index 1, with before (0,0) and
        /// next (0,1). The result is 1*1 - 0*0 = 1, which RememberMultipolygonRelation treats as
        /// inner.
        /// </summary>
        protected double CalculateWayOrientation(OsmWay way)
        {
            // this code was converted from code found at http://en.wikipedia.org/wiki/Curve_orientation

            if (way.NodesCount < 3)
                return 0;

            // first find the vertex with the lowest y coord
            int index = 0;
            // Coordinates come from the data source by way ID, so the result depends on the stored
            // nodes.
            IList<OsmNode> nodes = this.osmDataSource.ListNodesForWay(way.ObjectId);
            // A closed way repeats its first node at the end; that copy is left out.
            int count = way.IsClosed ? nodes.Count - 1 : nodes.Count;
            double minX = nodes[index].X;
            double minY = nodes[index].Y;
            for (int i = 1; i < count; i++)
            {
                OsmNode nodeI = nodes[i];
                // Among nodes sharing the lowest Y, a later node replaces the current one unless
                // its X is smaller, so the rightmost such node is chosen.
                if (nodeI.Y > minY)
                    continue;
                if ((nodeI.Y == minY) && (nodeI.X < minX))
                    continue;
                index = i; 
                minX = nodeI.X;
                minY = nodeI.Y;
            }

            // Neighbours wrap around, so index 0 takes the last distinct node as its predecessor.
            OsmNode before = nodes[(index -1 + count) % count];
            OsmNode middle = nodes[index];
            OsmNode next = nodes[(index + 1) % count];

            return ((middle.X - before.X) * (next.Y - before.Y) - (next.X - before.X) * (middle.Y - before.Y));

        }
    }
}
