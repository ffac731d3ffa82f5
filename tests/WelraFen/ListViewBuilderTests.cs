/*
 * Tests the fluent list view builder on a shown form: cell formatting per column type, column
 * alignment, sorting on column clicks and mapping selections back to element keys. They also cover
 * the context menu built on right-click and the item reported on double-click. Clicks are raised
 * through WinForms.Raise, which calls the control's protected On methods directly.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using WelraFen.FluentWindows.Menus;
using Xunit;

namespace Tests.WelraFen
{
    public class ListViewBuilderTests
    {
        /// <summary>
        /// Builds three cities keyed by lowercase ids with name, population and area columns. The
        /// area column gets its own formatter using the invariant culture, so 127.6 stays "127.6"
        /// whatever the machine's locale.
        /// </summary>
        private static ListViewBuilder<string> CityList(FormBuilder builder)
        {
            return builder.AddListView<string>("cities")
                .AddColumn<string>("Name")
                .AddColumn<int>("Population")
                .AddColumn<double>("Area", HorizontalAlignment.Left, value => ((double)value).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture))
                .AddItem("graz", "Graz", 290000, 127.6)
                .AddItem("linz", "Linz", 210000, 95.99)
                .AddItem("wien", "Wien", 2000000, 414.9)
                .AutoResizeColumns();
        }

        /// <summary>
        /// Wraps a point and button in mouse event args with a wheel delta of 0, for raising click
        /// and double-click events.
        /// </summary>
        private static MouseEventArgs At(Point point, MouseButtons button, int clicks)
        {
            return new MouseEventArgs(button, clicks, point.X, point.Y, 0);
        }

        [Fact]
        public void ItemsAreFormattedAndSortedByColumnClicksBothWays()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            ListViewBuilder<string> list = CityList(builder);
            form.Show();
            var listView = builder.GetControl<ListView>("cities");

            // The expected population text is padded to ten characters ("    290000"), and the int
            // column is right-aligned; the double column shows the formatter's output.
            Assert.Equal(new[] { "Graz", "    290000", "127.6" }, listView.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal(HorizontalAlignment.Right, listView.Columns[1].TextAlign);
            // A first click on column 1 sorts by population ascending: Linz 210000, Graz 290000,
            // Wien 2000000; a second click on the same column reverses that order.
            WinForms.Raise(listView, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "Linz", "Graz", "Wien" }, listView.Items.Cast<ListViewItem>().Select(i => i.Text));
            WinForms.Raise(listView, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "Wien", "Graz", "Linz" }, listView.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Clicking column 0 switches to the name column and sorts ascending again.
            WinForms.Raise(listView, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "Graz", "Linz", "Wien" }, listView.Items.Cast<ListViewItem>().Select(i => i.Text));

            listView.Items[0].Selected = true;
            listView.Items[2].Selected = true;
            // SelectedElements returns the keys passed as the first AddItem argument, not the
            // displayed names.
            Assert.Equal(new[] { "graz", "wien" }, list.SelectedElements);
            builder.Dispose();
        }

        [Fact]
        public void RightClickBuildsTheContextMenuAndDoubleClickReportsTheItem()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            var actions = new List<string>();
            IEnumerable<string> menuFor = null;
            object doubleClicked = null;
            // The configurator receives the elements under the click and returns the menu to show;
            // entries in group 1 and group 2 are expected to be split by a separator, and the bool
            // flag controls whether an entry is enabled.
            ListViewBuilder<string> list = CityList(builder)
                .ItemContextMenuConfigurator(elements =>
                {
                    menuFor = elements;
                    return new ContextMenuConfiguration(actions.Add)
                        .AddMenuItem("open", 1, "Open", true)
                        .AddMenuItem("zoom", 1, "Zoom to", false)
                        .AddMenuItem("delete", 2, "Delete", true);
                })
                .OnItemDoubleClick(element => doubleClicked = element);
            form.Show();
            var listView = builder.GetControl<ListView>("cities");
            // Two pixels inside the Linz row hits that item; 40 pixels below the last row hits
            // none.
            Point onLinz = listView.Items[1].Bounds.Location + new Size(2, 2);
            Point belowItems = new Point(2, listView.Items[2].Bounds.Bottom + 40);

            WinForms.Raise(listView, "OnMouseClick", At(onLinz, MouseButtons.Right, 1));
            Assert.Equal(new[] { "linz" }, menuFor);
            ToolStripItemCollection items = listView.ContextMenuStrip.Items;
            // Four entries are expected: the two group-1 entries, a separator, then the group-2
            // entry. The false flag leaves "Zoom to" disabled.
            Assert.Equal(new[] { "Open", "Zoom to", "", "Delete" }, items.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "" : i.Text));
            Assert.False(items[1].Enabled);
            // Clicking an entry passes its id to the callback given to ContextMenuConfiguration,
            // here actions.Add.
            items[3].PerformClick();
            Assert.Equal(new[] { "delete" }, actions);
            listView.ContextMenuStrip.Close();

            menuFor = null;
            // A right-click on empty space must not call the configurator at all.
            WinForms.Raise(listView, "OnMouseClick", At(belowItems, MouseButtons.Right, 1));
            Assert.Null(menuFor);

            // A double-click away from any item reports nothing; one on Linz reports its key and
            // leaves it as the only selected element.
            WinForms.Raise(listView, "OnMouseDoubleClick", At(belowItems, MouseButtons.Left, 2));
            Assert.Null(doubleClicked);
            WinForms.Raise(listView, "OnMouseDoubleClick", At(onLinz, MouseButtons.Left, 2));
            Assert.Equal("linz", doubleClicked);
            Assert.Equal(new[] { "linz" }, list.SelectedElements);
            builder.Dispose();
        }
    }
}
