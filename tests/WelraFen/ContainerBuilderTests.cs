/*
 * Tests container builders: split containers, tab controls, table layout panels, panels and flow
 * layout panels. Each test builds a form, adds a container and places children into its panels,
 * pages or cells. It then checks that controls land in the right parent with the chosen settings.
 * Removing a child takes it out of its container. The dump output and the tab events are checked
 * too.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using Xunit;

namespace Tests.WelraFen
{
    public class ContainerBuilderTests
    {
        [Fact]
        public void SplitContainerPanelsHoldTheirOwnControls()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            SplitContainerBuilder split = builder.AddSplitContainer("split", Orientation.Vertical).FixedPanel(FixedPanel.Panel1);
            split.FirstPanel.AddLabel("left");
            split.SecondPanel.AddTextBox("right");
            form.Show();
            split.SetSplitterDistance(200);

            Assert.Equal(200, split.SplitterDistance);
            Assert.Equal(Orientation.Vertical, split.Orientation);
            Assert.IsType<Label>(((SplitContainer)split.Control).Panel1.Controls[0]);
            Assert.Same(split.SecondPanel.Control, builder.GetControl<TextBox>("right").Parent);
            var dump = new StringWriter();
            // The dump starts at depth 1. Each line has one tab per depth, then the control type
            // and its builder id in parentheses, empty for unnamed controls. A "First panel" or
            // "Second panel" header precedes each panel.
            split.Dump(dump, 1);
            // Newlines are turned into | so the expected text fits in one string.
            Assert.Equal("\tSplitContainer (SplitContainersplit)|\t\tFirst panel|\t\t\tSplitterPanel ()|\t\t\t\tLabel ()|\t\tSecond panel|\t\t\tSplitterPanel ()|\t\t\t\tTextBox (TextBoxright)|",
                dump.ToString().Replace(System.Environment.NewLine, "|"));
            builder.Dispose();
        }

        [Fact]
        public void TabPagesAreAddedSelectedAndRemovedWithTheirHandlers()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            var events = new List<string>();
            // Both handlers get the page's builder. Selecting a page reports the old page hidden
            // before the new one shown.
            TabControlBuilder tabs = builder.AddTabControl("tabs")
                .OnTabSelected(page => events.Add("shown " + page.TabPage.Text))
                .OnTabDeselected(page => events.Add("hidden " + page.TabPage.Text));
            TabPageBuilder first = tabs.AddTabPage("First");
            TabPageBuilder second = tabs.AddTabPage("Second");
            second.AddLabel("on the second page");
            form.Show();

            // Bringing the second page to the front selects it.
            second.BringToFront();
            Assert.Same(second.TabPage, ((TabControl)tabs.Control).SelectedTab);
            Assert.Equal(new[] { "hidden First", "shown Second" }, events);
            Assert.Same(second, tabs.FindPageBuilder(second.TabPage));
            Assert.Same(tabs, second.OwnerTabControlBuilder);

            // The removed page's builder is no longer found, and only Second is left.
            first.RemoveFromTabControl();
            Assert.Null(tabs.FindPageBuilder(first.TabPage));
            Assert.Same(second.TabPage, Assert.Single(((TabControl)tabs.Control).TabPages.Cast<TabPage>()));
            builder.Dispose();
        }

        [Fact]
        public void TableCellsPanelsAndFlowPanelsPlaceTheirControls()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            // In debug mode the table and the flow panel are painted AliceBlue, as checked below.
            builder.DebugMode = true;
            // A 2 × 2 table whose first column style is an absolute 80 pixels.
            TableLayoutPanelBuilder table = builder.AddTableLayoutPanel(DockStyle.Top, 2, 2).AddColumn(SizeType.Absolute, 80).AutoSize(AutoSizeMode.GrowOnly);
            LabelBuilder label = table.GoToCell(1, 1).AddLabel("bottom right");
            // MaxSize sets the whole maximum size; MinHeight sets only the minimum height.
            PanelBuilder panel = builder.AddPanel(DockStyle.Fill).AutoScroll(true).BorderStyle(BorderStyle.FixedSingle).MinHeight(30).MaxSize(400, 300);
            FlowLayoutPanelBuilder flow = panel.AddFlowLayoutPanel(DockStyle.Top, FlowDirection.LeftToRight);
            // The flow direction set here overrides the LeftToRight given when the panel was
            // added.
            flow.FlowDirection(FlowDirection.TopDown).AddLabel("flowing");

            var tableLayout = (TableLayoutPanel)table.Control;
            Assert.Equal(new TableLayoutPanelCellPosition(1, 1), tableLayout.GetCellPosition(label.Control));
            Assert.Equal(80, tableLayout.ColumnStyles[0].Width);
            Assert.Equal(Color.AliceBlue, tableLayout.BackColor);
            Assert.Equal(Color.AliceBlue, flow.Control.BackColor);
            Assert.True(((Panel)panel.Control).AutoScroll);
            Assert.Equal(new Size(400, 300), panel.Control.MaximumSize);
            Assert.Equal(30, panel.Control.MinimumSize.Height);
            Assert.Equal(FlowDirection.TopDown, ((FlowLayoutPanel)flow.Control).FlowDirection);
            Assert.Same(panel.Control, flow.Control.Parent);

            TextBoxBuilder width = table.GoToCell(0, 1).AddTextBox("width");
            Assert.Same(width.Control, table.GetControl<TextBox>("width"));
            // Removing the text box leaves only the label in the table.
            table.Remove(width);
            Assert.Same(label.Control, Assert.Single(tableLayout.Controls.Cast<Control>()));
            builder.Dispose();
        }
    }
}
