/*
 * In-memory OSM data for the tests: nodes, ways and relations sit in three dictionaries keyed by
 * id and are served through the data source and fast access interfaces. Tests chain Node calls,
 * then call AddWay and AddRelation, which return the new object so tags can be set on it. The
 * static Way helper also serves other tests through using static.
 */
using System;
using System.Collections.Generic;
using Valtenor.OsmLibrary;

namespace Tests.OsmLibrary
{
    /// <summary>
    /// The caller's side of the data interfaces, over a few dictionaries.
    /// </summary>
    public class OsmTestData : IOsmDataSource, IOsmDataFastAccess
    {
        private readonly Dictionary<int, OsmNode> nodes = new Dictionary<int, OsmNode>();
        private readonly Dictionary<int, OsmWay> ways = new Dictionary<int, OsmWay>();
        private readonly Dictionary<int, OsmRelation> relations = new Dictionary<int, OsmRelation>();

        public static OsmWay Way(int wayId, params int[] nodeIds)
        {
            var way = new OsmWay(wayId);
            foreach (int nodeId in nodeIds)
            {
                way.Nodes.Add(nodeId);
            }
            return way;
        }

        /// <summary>
        /// Returns this instance so node definitions chain; a repeated node id throws, as
        /// Dictionary.Add does.
        /// </summary>
        public OsmTestData Node(int nodeId, double x, double y)
        {
            nodes.Add(nodeId, new OsmNode(nodeId, x, y));
            return this;
        }

        public OsmWay AddWay(int wayId, params int[] nodeIds)
        {
            OsmWay way = Way(wayId, nodeIds);
            ways.Add(wayId, way);
            return way;
        }

        public OsmRelation AddRelation(int relationId, params OsmRelationMember[] members)
        {
            var relation = new OsmRelation(relationId);
            foreach (OsmRelationMember member in members)
            {
                relation.AddMember(member);
            }
            relations.Add(relationId, relation);
            return relation;
        }

        public IList<OsmNode> ListNodesForPolyline(OsmConsolidatedPolyline polyline)
        {
            throw new NotSupportedException();
        }

        public IList<OsmNode> ListNodesForWay(int wayId)
        {
            // Node ids are copied and each is looked up, so a way naming a node that was never
            // added throws KeyNotFoundException.
            return new List<int>(ways[wayId].Nodes).ConvertAll(GetNode);
        }

        public IList<OsmWay> ListRelationMemberWays(int relationId)
        {
            var result = new List<OsmWay>();
            foreach (OsmRelationMember member in relations[relationId].EnumerateMembers())
            {
                // Members that are not ways, and ways never added, are skipped, so a relation may
                // name a node or an absent way without failing here.
                if (member.MemberReference.ReferenceType == OsmReferenceType.Way && ways.ContainsKey(member.MemberReference.ReferenceId))
                {
                    result.Add(ways[member.MemberReference.ReferenceId]);
                }
            }
            return result;
        }

        /// <summary>
        /// The getters index the dictionaries directly and throw KeyNotFoundException for an
        /// unknown id; the Has methods check first.
        /// </summary>
        public OsmNode GetNode(int nodeId) { return nodes[nodeId]; }
        public OsmRelation GetRelation(int relationId) { return relations[relationId]; }
        public OsmWay GetWay(int wayId) { return ways[wayId]; }
        public bool HasNode(int nodeId) { return nodes.ContainsKey(nodeId); }
        public bool HasRelation(int relationId) { return relations.ContainsKey(relationId); }
        public bool HasWay(int wayId) { return ways.ContainsKey(wayId); }
        public void Dispose() { }
    }
}
