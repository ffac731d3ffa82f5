/*
 * Element selector that accepts every element and never claims to target a relation alone.
 */
namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// OsmElement selector that is always true.
    /// </summary>
    public class TautologySelector : IOsmElementSelector
    {
        #region IOsmElementSelector Members

        public bool TargetsRelation
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Neither argument is read, so null inputs also match.
        /// </summary>
        public bool IsMatch(OsmRelation parentRelation, OsmObjectBase element)
        {
            return true;
        }


        #endregion
    }
}
