/*
 * Tests the combo box builder's value list and the enum-backed drop-down list. The drop-down list
 * shows one text per enum member, in member order, and reports the selected member rather than its
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using Xunit;

namespace Tests.WelraFen
{
    public class ComboBoxBuilderTests
    {
        private enum Direction
        {
            North,
            East,
            South
        }

        [Fact]
        public void ComboBoxValuesAreReplacedBySetValues()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            // The second SetValues replaces the first list rather than adding to it.
            ComboBoxBuilder combo = builder.AddComboBox("size").Style(ComboBoxStyle.DropDownList).SetValues("S", "M").SetValues("L", "XL", "XXL");

            var comboBox = builder.GetControl<ComboBox>("size");
            Assert.Equal(new object[] { "L", "XL", "XXL" }, comboBox.Items.Cast<object>());
            Assert.Equal(ComboBoxStyle.DropDownList, comboBox.DropDownStyle);
            builder.Dispose();
        }

        [Fact]
        public void DropDownListShowsEnumValuesAndReportsTheSelection()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            var selected = new List<Direction>();
            // Texts map to enum members by position: the first to North, the second to East. The
            // handler receives the member.
            DropDownListBuilder<Direction> list = builder.AddDropDownList<Direction>("direction")
                .SetValues(new[] { "To the north", "To the east" })
                .OnSelectedItemChanged(selected.Add);
            form.Show();

            var comboBox = builder.GetControl<ComboBox>("direction");
            Assert.Equal(2, comboBox.Items.Count);
            Assert.Equal("To the north", comboBox.Text);
            // Choosing index 1 reports East, exactly once.
            comboBox.SelectedIndex = 1;
            Assert.Equal("To the east", comboBox.Text);
            Assert.Equal(Direction.East, Assert.Single(selected));

            // AddValue appends South with its own text as the third item.
            list.AddValue(Direction.South, "Southwards");
            Assert.Equal("Southwards", comboBox.GetItemText(comboBox.Items[2]));
            // Four texts for an enum of three members is refused.
            Assert.Throws<ArgumentException>(() => list.SetValues(new[] { "a", "b", "c", "d" }));
            // A type argument that is not an enum is refused.
            Assert.Throws<NotSupportedException>(() => builder.AddDropDownList<string>("names").SetValues(new[] { "a" }));
            builder.Dispose();
        }
    }
}
