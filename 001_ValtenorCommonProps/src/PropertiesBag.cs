/*
 * Keeps properties in a dictionary keyed by id and serves their values through Get2. AddProperty
 * works only until EnterRuntimeMode is called, and nothing here clears that flag, so every
 * property must be added first.
 */
using System;
using System.Collections.Generic;

namespace Valtenor.Common.Props
{
	/// <summary>
	/// Holds properties by id. Properties are added in the definition phase, which
	/// EnterRuntimeMode ends.
	/// </summary>
	public class PropertiesBag : IProperties
	{
		private readonly Dictionary<string, Property> properties = new Dictionary<string, Property>();
		private bool isInRuntimeMode;

		public void AddProperty(Property property)
		{
			if (isInRuntimeMode)
			{
				throw new InvalidOperationException("Properties can only be added before the bag enters runtime mode.");
			}
			// Dictionary.Add throws ArgumentException when a property with the same id is already
			// held.
			properties.Add(property.Id, property);
		}

		public void EnterRuntimeMode()
		{
			isInRuntimeMode = true;
		}

		public T? Get2<T>(string propertyId) where T : struct
		{
			Property property;
			if (!properties.TryGetValue(propertyId, out property))
			{
				return null;
			}
			// Unboxes the stored default into T?: a null default gives null, and a default boxed
			// as another type throws InvalidCastException.
			return (T?)property.DefaultValue;
		}
	}
}
