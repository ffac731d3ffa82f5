namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Represents a condition that tags an object. 
    /// It is used for searching and filtering purposes.
    /// Conditions provide means of checking a certain object for a certian trait.
    /// Conditions are used to build specifications. You can create "infinite"
    /// conditions as combinations of other conditions using OR or AND.
    /// </summary>
    /// <example>There are conditions: "has power lines" and "has highway". 
    /// A search for lines can be performed on a simple specification with a 
    /// target "line" and a condition "has power lines". A complex specification 
    /// is the one that is using the OR condition (or AND) for query like 
    /// "points that have a highway next to them or are power line towers":
    /// <br/> Specification: point<br/>
    /// Condition: has_highway.Isect(has_power_lines)
    /// </example>
    public interface ISpatialCondition
    {
        /// <summary>
        /// Returns true if the passed object is matched by this condition. 
        /// </summary>
        /// <param name="obj">the object to check for a match with this condition</param>
        /// <returns>true - the object is accepted by this condition, false - otherwise</returns>
        bool IsMatch(ITaggedObject obj);
    }
}
