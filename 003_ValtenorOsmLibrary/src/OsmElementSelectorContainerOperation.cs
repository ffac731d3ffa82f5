namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Container operation to be performed by the element selector.
    /// </summary>
    public enum OsmElementSelectorContainerOperation
    {
        /// <summary>
        /// None means selectors are not combined by any operation.
        /// </summary>
        None,
        /// <summary>
        /// A statement containing element selectors is an intersection of these selectors.
        /// </summary>
        And,
        /// <summary>
        /// A statement containing element selectors is a union of these selectors.
        /// </summary>
        Or,
        /// <summary>
        /// Invert a statement(one or many) containing element selectors.
        /// </summary>
        Not
    }
}
