namespace Valtenor.OsmLibrary
{
	/// <summary>
	/// Various constants used for OSM tagging.
	/// </summary>
	public static class OsmTaggingConstants
	{
		// general tags
		public const string TagType = "type";
		/// <summary>
		/// Keys and values compared against raw tag and role strings; changing them changes
		/// matching.
		/// </summary>
		public const string TagLayer = "layer";

		// relation types
		public const string ValueMultipolygon = "multipolygon";

		// ---------------
		// *** multipolygon relation specifics
		// *** way roles in relation
		public const string RoleOuter = "outer";
		/// <summary>
		/// Members with neither role are classified by orientation in
		/// MultipolygonRelationsProcessor.
		/// </summary>
		public const string RoleInner = "inner";
	}
}
