namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A reference from a relation member to a node, way or relation.
    /// </summary>
    public class OsmReference
    {
        private readonly int referenceId;
        private readonly OsmReferenceType referenceType;

        public OsmReference(OsmReferenceType referenceType, int referenceId)
        {
            this.referenceType = referenceType;
            this.referenceId = referenceId;
        }

        public int ReferenceId
        {
            get { return referenceId; }
        }

        public OsmReferenceType ReferenceType
        {
            get { return referenceType; }
        }
    }
}
