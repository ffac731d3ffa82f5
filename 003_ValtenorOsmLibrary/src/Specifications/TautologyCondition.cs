namespace Valtenor.OsmLibrary.Specifications
{
	/// <summary>
	/// A condition that is always true.
	/// </summary>
	public class TautologyCondition : ISpatialCondition
	{
		#region ISpatialCondition Members

		/// <summary>
		/// Ignores its argument, so a null object also matches.
		/// </summary>
		public bool IsMatch(ITaggedObject obj)
		{
			return true;
		}

		#endregion
	}
}
