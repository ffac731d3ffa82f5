/*
 * Keeps a relation's members in the order AddMember is called, keeping duplicates.
 * EnumerateMembers returns the list itself, not a copy, so the caller sees later additions.
 */
using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// An OSM relation, with its members kept in order.
    /// </summary>
    public class OsmRelation : OsmObjectBase
    {
        private readonly List<OsmRelationMember> members = new List<OsmRelationMember>();

        public OsmRelation(int relationId)
            : base(relationId)
        {
        }

        public void AddMember(OsmRelationMember member)
        {
            members.Add(member);
        }

        public IEnumerable<OsmRelationMember> EnumerateMembers()
        {
            return members;
        }
    }
}
