namespace Valtenor.Common.Props
{
	/// <summary>
	/// Read access to property values.
	/// </summary>
	public interface IProperties
	{
		/// <summary>
		/// Returns the property's value, or null when no property has the id.
		/// </summary>
		T? Get2<T>(string propertyId) where T : struct;
	}
}
