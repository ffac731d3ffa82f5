/*
 * Turns a ComboBox into a fixed drop-down list whose entries pair display text with a typed value,
 * and reports the value of the chosen entry to a callback. Entries are stored as KeyValuePair of
 * text and value, and the selection handler casts the selected item back to that pair.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class DropDownListBuilder<TElement> : ControlBuilder<DropDownListBuilder<TElement>>
	{
		private Action<TElement> itemSelectedAction;

		public DropDownListBuilder(ComboBox comboBox)
			: base(comboBox)
		{
			ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBox.DisplayMember = "key";
		}

		public DropDownListBuilder<TElement> AddValue(TElement value, string text)
		{
			ComboBox.Items.Add(new KeyValuePair<string, TElement>(text, value));
			return this;
		}

		public DropDownListBuilder<TElement> OnSelectedItemChanged(Action<TElement> itemSelectedAction)
		{
			this.itemSelectedAction = itemSelectedAction;
			ComboBox.SelectedIndexChanged += SelectedIndexChanged;
			return this;
		}

		public DropDownListBuilder<TElement> SetValues(string[] values)
		{
			ComboBox.Items.Clear();

			// Only enum element types are accepted. The strings label the enum values in the order
			// Enum.GetValues returns them. With three enum values, two strings give two entries
			// and four strings throw.
			if (typeof(TElement).IsEnum)
			{
				Array allValues = Enum.GetValues(typeof(TElement));
				if (values.Length > allValues.Length)
				{
					throw new ArgumentException("Too many strings for too little values.");
				}

				int i = 0;
				foreach (object enumValue in allValues)
				{
					if (i >= values.Length)
					{
						break;
					}
					AddValue((TElement) enumValue, values[i++]);
				}

				// If OnSelectedItemChanged was called earlier, selecting the first entry here runs
				// its action with that entry's value.
				ComboBox.SelectedIndex = 0;
			}
			else
			{
				throw new NotSupportedException();
			}

			return this;
		}

		protected ComboBox ComboBox
		{
			get { return (ComboBox) Control; }
		}

		private void SelectedIndexChanged(object sender, EventArgs e)
		{
			if (itemSelectedAction != null)
			{
				// The action receives the pair's Value, the typed value, not the display text.
				itemSelectedAction(((KeyValuePair<string, TElement>) ComboBox.SelectedItem).Value);
			}
		}
	}
}
