using System;
using System.Diagnostics.CodeAnalysis;

namespace Valtenor.OsmLibrary
{
    /// <summary>
	/// Describes the common properties olf a osm node, way and relation.
	/// </summary>
	public interface IOsmFeature : ITaggedObject
	{
		/// <summary>
		/// Returns true if this OSM object is tagged.
		/// </summary>
		bool IsTagged { get; }

		/// <summary>
		/// Array of tags tagging this object. May be empty or null.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        OsmTag[] Tags { get; }

		/// <summary>
		/// Retrieves a tag with provided tag key.
		/// </summary>
		/// <param name="tagKey"></param>
		/// <returns></returns>
        OsmTag GetTag(string tagKey);

        /// <summary>
        /// Sets the value of a tag in this object.
        /// </summary>
        /// <param name="tag"></param>
        void SetTag(OsmTag tag);

        /// <summary>
        /// Sets the value of multiple tags in this object.
        /// </summary>
        /// <param name="tags"></param>
        void SetTags(System.Collections.Generic.IList<OsmTag> tags);

        /// <summary>
        /// Sets the value of a tag in this object.
        /// </summary>
        /// <param name="tagKey"></param>
        /// <param name="tagValue"></param>
        void SetTag(string tagKey, string tagValue);
    }
}
