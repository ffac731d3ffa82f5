namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A target element with a condition, and an optional nested specification.
    /// </summary>
    public interface ISpatialSpecification
    {
        ISpatialSpecification ChildSpecification { get; set; }

        ISpatialCondition Condition { get; set; }

        bool IsTargetSpecified { get; }

        string Target { get; set; }
    }
}
