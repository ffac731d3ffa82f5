/*
 * Fluent builder that registers typed properties in a PropertiesBag and switches the bag to
 * runtime mode when disposed. Add registers each property at once; ReadOnly, Default, Description
 * and Text then change the most recently added one, so Add must come before them.
 */
using System;

namespace Valtenor.Common.Props
{
	public class PropertiesBuilder : IDisposable
	{
		private string currentCategory;
		private Property currentProperty;
		private bool disposed;
		private readonly PropertiesBag properties;

		public PropertiesBuilder(PropertiesBag properties)
		{
			this.properties = properties;
		}

		public PropertiesBuilder Add<T>(string propertyId)
		{
			currentProperty = new Property(propertyId, true, properties);
			currentProperty.PropertyType = typeof(T);
			// The category is read at Add time, so UseCategory affects only later properties;
			// before any UseCategory call it is null.
			currentProperty["category"] = currentCategory;

			properties.AddProperty(currentProperty);

			return this;
		}

		public PropertiesBuilder ReadOnly
		{
			get
			{
				currentProperty["readonly"] = "true";
				return this;
			}
		}

		public PropertiesBuilder Default(object value)
		{
			currentProperty.DefaultValue = value;
			return this;
		}

		public PropertiesBuilder Description(string value)
		{
			currentProperty["description"] = value;
			return this;
		}

		public PropertiesBuilder Text(string value)
		{
			currentProperty["text"] = value;
			return this;
		}

		public PropertiesBuilder UseCategory(string category)
		{
			currentCategory = category;
			return this;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls enter runtime mode only once.
			if (!disposed)
			{
				if (disposing)
				{
					properties.EnterRuntimeMode();
				}
				disposed = true;
			}
		}
	}
}
