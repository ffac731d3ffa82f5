namespace Valtenor.OsmLibrary
{
    /// <summary>
    /// A key and value pair tagging an OSM object.
    /// </summary>
    public class OsmTag
    {
        private readonly string key;
        private readonly string value;

        public OsmTag(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string Key
        {
            get { return key; }
        }

        public string Value
        {
            get { return value; }
        }
    }
}
