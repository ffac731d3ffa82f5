using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
	/// Represents a tagged object.
	/// </summary>
	public interface ITaggedObject
	{
		/// <summary>
		/// Tag lookups by key, or by key and value; EnumerateTags lists them all.
		/// </summary>
		string GetTagValue(string tagKey);

		bool HasTag(string tagKey);

		bool HasTag(string tagKey, string tagValue);

		IEnumerable<OsmTag> EnumerateTags();
	}
}
