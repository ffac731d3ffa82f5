using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// Common part of OSM nodes, ways and relations: the object ID and the tags, kept in the order
    /// they were first set.
    /// </summary>
    public abstract class OsmObjectBase : IOsmFeature
    {
        private int objectId;
        private readonly List<OsmTag> tags = new List<OsmTag>();

        protected OsmObjectBase(int objectId)
        {
            this.objectId = objectId;
        }

        public int ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        public bool IsTagged
        {
            get { return tags.Count > 0; }
        }

        public OsmTag[] Tags
        {
            get { return tags.ToArray(); }
        }

        public IEnumerable<OsmTag> EnumerateTags()
        {
            return tags;
        }

        /// <summary>
        /// Returns null for a key the object does not have.
        /// </summary>
        public OsmTag GetTag(string tagKey)
        {
            return tags.Find(tag => tag.Key == tagKey);
        }

        public string GetTagValue(string tagKey)
        {
            OsmTag tag = GetTag(tagKey);
            return tag != null ? tag.Value : null;
        }

        public bool HasTag(string tagKey)
        {
            return GetTag(tagKey) != null;
        }

        public bool HasTag(string tagKey, string tagValue)
        {
            OsmTag tag = GetTag(tagKey);
            return tag != null && tag.Value == tagValue;
        }

        /// <summary>
        /// Replaces a tag with the same key, or adds the tag.
        /// </summary>
        public void SetTag(OsmTag tag)
        {
            int index = tags.FindIndex(existing => existing.Key == tag.Key);
            if (index >= 0)
            {
                tags[index] = tag;
            }
            else
            {
                tags.Add(tag);
            }
        }

        public void SetTag(string tagKey, string tagValue)
        {
            SetTag(new OsmTag(tagKey, tagValue));
        }

        public void SetTags(IList<OsmTag> tags)
        {
            foreach (OsmTag tag in tags)
            {
                SetTag(tag);
            }
        }
    }
}
