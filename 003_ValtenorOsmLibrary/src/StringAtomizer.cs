using System.Collections.Generic;

namespace Valtenor.OsmLibrary
{
	/// <summary>
	/// This is simple atomizer that can make sure that all strings that are equal point
	/// to the same reference. Use it when you are reading lots of strings that should be
	/// the same. You will use less memory.
	/// </summary>
    public class StringAtomizer
	{
		/// <summary>
		/// Counters only grow; Clear empties the table but leaves both counts as they were.
		/// </summary>
		private int requestedStrings;
		private int atomizedStrings;
		private Dictionary<string, string> strings = new Dictionary<string, string>();


		public void Clear()
		{
			this.strings.Clear();
		}

		/// <summary>
		/// Returns the first instance stored for an equal string. A null value throws from the
		/// dictionary.
		/// </summary>
		public string GetAtomizedString(string value)
		{
			this.requestedStrings++;
			if (!this.strings.ContainsKey(value))
			{
				this.strings.Add(value, value);
				this.atomizedStrings++;
			}
			return this.strings[value];
		}


	}
}
