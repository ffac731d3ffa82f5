/*
 * Wraps a ComboBox in the fluent control builder so its drop-down style and item list can be set
 * in chained calls.
 */
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class ComboBoxBuilder : ControlBuilder<ComboBoxBuilder>
	{
		public ComboBoxBuilder(ComboBox comboBox)
			: base(comboBox)
		{
		}

		public ComboBoxBuilder Style(ComboBoxStyle value)
		{
			ComboBox.DropDownStyle = value;
			return this;
		}

		public ComboBoxBuilder SetValues(params object[] values)
		{
			// Clearing first makes SetValues replace the items rather than append to them; calling
			// it with no values leaves the list empty.
			ComboBox.Items.Clear();
			ComboBox.Items.AddRange(values);
			return this;
		}

		protected ComboBox ComboBox
		{
			get { return (ComboBox) Control; }
		}
	}
}
