namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Selects relation members, or relations alone when TargetsRelation is true.
    /// </summary>
    public interface IOsmElementSelector
    {
        /// <summary>
        /// Returns true if the selector only targets a relation without checking the relation's members.
        /// </summary>
        bool TargetsRelation { get; }

        /// <summary>
        /// Is the object matched by the selector?
        /// </summary>
        /// <param name="element">the object that may be rejected or accepted by the selector</param>
        /// <returns>true - if the object is accepted by the selector, false - otherwise</returns>
        bool IsMatch(OsmRelation parentRelation, OsmObjectBase element);
    }
}
