namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A member of a relation: the object it references and its role.
    /// </summary>
    public class OsmRelationMember
    {
        private readonly OsmReference memberReference;
        private readonly string role;

        public OsmRelationMember(OsmReferenceType referenceType, int referenceId, string role)
        {
            memberReference = new OsmReference(referenceType, referenceId);
            this.role = role;
        }

        public OsmReference MemberReference
        {
            get { return memberReference; }
        }

        public string Role
        {
            get { return role; }
        }
    }
}
