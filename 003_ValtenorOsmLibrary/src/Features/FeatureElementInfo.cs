using System.Collections.Generic;

namespace Valtenor.OsmLibrary.Features
{
    /// <summary>
    /// Describes a feature element: the kind of element, the OSM object it comes from, its ID and
    /// named properties.
    /// </summary>
    public class FeatureElementInfo
    {
        private readonly string elementKind;
        private readonly IOsmFeature source;
        private int id;
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public FeatureElementInfo(string elementKind, IOsmFeature source)
        {
            this.elementKind = elementKind;
            this.source = source;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public IDictionary<string, object> Properties
        {
            get { return properties; }
        }
    }
}
