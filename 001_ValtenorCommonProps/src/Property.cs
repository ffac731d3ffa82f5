using System;
using System.Collections.Generic;

namespace Valtenor.Common.Props
{
	/// <summary>
	/// One property of a bag: its id, type, default value and named attributes such as
	/// "category", "readonly", "description" and "text".
	/// </summary>
	public class Property
	{
		private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
		private readonly PropertiesBag bag;
		private object defaultValue;
		private readonly bool isDeclared;
		private readonly string propertyId;
		private Type propertyType;

		public Property(string propertyId, bool isDeclared, PropertiesBag bag)
		{
			this.propertyId = propertyId;
			this.isDeclared = isDeclared;
			this.bag = bag;
		}

		public object DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		public string Id
		{
			get { return propertyId; }
		}

		public Type PropertyType
		{
			get { return propertyType; }
			set { propertyType = value; }
		}

		/// <summary>
		/// An attribute that was never set reads as null.
		/// </summary>
		public string this[string attributeName]
		{
			get
			{
				string value;
				attributes.TryGetValue(attributeName, out value);
				return value;
			}
			set { attributes[attributeName] = value; }
		}
	}
}
