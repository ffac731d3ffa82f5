namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Defines a type reference - relation member can reference another reference, node or way.
    /// </summary>
    public enum OsmReferenceType
    {
        /// <summary>
        /// None marks a reference with no known type.
        /// </summary>
        None,
        Node,
        Way,
        Relation
    }
}
