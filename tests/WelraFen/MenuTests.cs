/*
 * Tests the menu model built through NewMenuBuilder: the fluent cursor moves between menus, groups
 * and items, and change events are raised on the root for the whole tree. They also check the
 * rules on removal, GroupId and Parent, how hidden ancestors affect visibility, and how
 * WinFormsMenuManager mirrors the model into a ToolStrip. The manager is expected to follow every
 * later change: text, enabled and visible state, additions and removals, including items under a
 * hidden menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelraFen;
using Xunit;

namespace Tests.WelraFen
{
    public class MenuTests
    {
        /// <summary>
        /// Components without text, such as the root here, print as "root" so event messages stay
        /// readable.
        /// </summary>
        private static string Name(IMenuComponent component)
        {
            return component.Text ?? "root";
        }

        [Fact]
        public void TheMenuModelIsBuiltFluentlyAndReportsItsChanges()
        {
            var menus = new NewMenuBuilder().Id("root");
            var events = new List<string>();
            // The handlers sit only on the root, yet they receive events for items added deeper
            // down, so events reach the root from the whole tree.
            menus.Root.MenuComponentAdded += (s, e) => events.Add("added " + Name(e.MenuComponent) + " to " + Name(e.Parent));
            menus.Root.MenuComponentRemoved += (s, e) => events.Add("removed " + Name(e.MenuComponent) + " from " + Name(e.Parent));
            menus.Root.MenuComponentUpdated += (s, e) => events.Add("updated " + Name(e.MenuComponent));

            // Item adds a sibling inside the current menu, so Open, Recent and Exit all land in
            // File. Group applies to the items that follow it. Up returns from File to the root,
            // where Group(null) clears the group before Edit is added.
            menus.Menu("File").Id("file").Group("open").Item("Open").Id("open").Item("Recent").Id("recent")
                .Group("exit").Item("Exit").Id("exit").Up.Group(null).Menu("Edit").Item("Undo").Commit();
            // GoTo jumps to a component by id. Renaming it raises "updated", and Item then adds
            // Close to File without a group (see the GroupId check below).
            menus.GoTo("open").Text("Open...").Item("Close").Commit();
            menus.Remove("recent");

            Assert.Equal(new[]
            {
                "added File to root", "added Open to File", "added Recent to File", "added Exit to File", "added Edit to root",
                "added Undo to Edit", "updated Open...", "added Close to File", "removed Recent from File"
            }, events);
            var file = (IMenuContainer)menus.Root.Find("file");
            // Children keep insertion order, and the removed Recent is gone from both the list and
            // Find.
            Assert.Equal(new[] { "Open...", "Exit", "Close" }, file.Children.Select(Name));
            Assert.Equal(new[] { "open", "exit", null }, file.Children.Select(c => c.GroupId));
            Assert.Same(file, menus.Root.Find("exit").Parent);
            Assert.Null(menus.Root.Find("recent"));
        }

        [Fact]
        public void RemovalOfUnknownIdsAndTheRootAndSecondGroupsAndParentsAreRefused()
        {
            var menus = new NewMenuBuilder().Id("root").Menu("File").Id("file").Item("Open").Id("open");
            menus.Commit();
            IMenuComponent open = menus.Root.Find("open");

            // Removing an unknown id or the root throws ArgumentException.
            Assert.Throws<ArgumentException>(() => menus.Remove("missing"));
            Assert.Throws<ArgumentException>(() => menus.Remove("root"));
            // GroupId can be set once: a second assignment throws, and so does reassigning the
            // Parent of an item that already has one.
            open.GroupId = "first";
            Assert.Throws<InvalidOperationException>(() => open.GroupId = "second");
            Assert.Throws<InvalidOperationException>(() => open.Parent = menus.Root);
        }

        [Fact]
        public void HiddenParentsHideTheirChildren()
        {
            var menus = new NewMenuBuilder().Menu("File").Id("file").Item("Open").Id("open");
            menus.Commit();
            IMenuComponent open = menus.Root.Find("open");

            // Hiding File leaves Open's own IsVisible flag true, while IsReallyVisible turns false
            // because an ancestor is hidden.
            menus.GoTo("file").Visible(false);
            Assert.True(open.IsVisible);
            Assert.False(open.IsReallyVisible);
            // The builder is still positioned on File after GoTo, so this call shows File again.
            menus.Visible(true);
            Assert.True(open.IsReallyVisible);
        }

        [Fact]
        public void ToolStripItemsMirrorTheMenuModel()
        {
            Form form;
            WinForms.NewForm(out form).AddMenuStrip();
            MenuStrip strip = form.Controls.OfType<MenuStrip>().Single();
            form.Show();
            var menus = new NewMenuBuilder();
            menus.Menu("File").Id("file").Group("a").Item("Open").Id("open").Item("Save").Group("b").Item("Exit").Id("exit").Commit();
            // Items added after AssignToolStrip, like Print below, must still show up in the
            // strip.
            var manager = new WinFormsMenuManager(menus.Root);
            manager.AssignToolStrip(strip);
            menus.GoTo("file").Group("b").Item("Print").Id("print").Commit();
            var fileItem = (ToolStripMenuItem)strip.Items[0];
            // Flattens File's drop-down items into one string, with each separator shown as "--"
            // plus its Tag.
            Func<string> items = () => string.Join("|", fileItem.DropDownItems.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "--" + i.Tag : i.Text));

            Assert.Equal("File", fileItem.Text);
            // One separator divides group a from group b, and its Tag holds the group before it,
            // "a".
            Assert.Equal("Open|Save|--a|Exit|Print", items());
            // Text, IsEnabled and visibility changes on the model reach the strip as Text, Enabled
            // and Available.
            menus.GoTo("open").Text("Open...");
            menus.Root.Find("exit").IsEnabled = false;
            menus.GoTo("print").Visible(false);
            Assert.Equal("Open...", fileItem.DropDownItems[0].Text);
            Assert.False(fileItem.DropDownItems[3].Enabled);
            Assert.False(fileItem.DropDownItems[4].Available);
            // DumpToolStrip lists each item as Text(available=...) with one tab per nesting level;
            // separators print as "----".
            Assert.Equal(
                "File(available=True)|\tOpen...(available=True)||\tSave(available=True)||\t----(available=True)||\tExit(available=True)||\tPrint(available=False)|||",
                manager.DumpToolStrip().Replace(Environment.NewLine, "|"));

            // Remove returns the builder, so calls chain. Removing Exit and Print empties group b,
            // and the separator goes with it.
            menus.Remove("exit").Remove("print");
            Assert.Equal("Open...|Save", items());
            menus.Remove("file");
            Assert.Empty(strip.Items);
            manager.Dispose();
            form.Dispose();
        }

        [Fact]
        public void ItemsInsideAHiddenMenuFollowItAndCanBeUpdatedAndAdded()
        {
            var menus = new NewMenuBuilder();
            // Two groups, zoom and print, so the dump below shows a separator between Zoom out and
            // Print.
            menus.Menu("Chart").Id("chart").Group("zoom").Item("Zoom in").Item("Zoom out").Id("out").Group("print").Item("Print").Commit();
            var manager = new WinFormsMenuManager(menus.Root);
            manager.AssignToolStrip(new MenuStrip());

            // Hiding Chart marks every mirrored entry unavailable, including the separator, the
            // renamed item and Export, which is added while the menu is hidden.
            menus.GoTo("chart").Visible(false);
            menus.GoTo("out").Text("Zoom back");
            menus.GoTo("chart").Group("print").Item("Export").Commit();
            Assert.Equal(
                "Chart(available=False)|\tZoom in(available=False)||\tZoom back(available=False)||\t----(available=False)||\tPrint(available=False)||\tExport(available=False)|||",
                manager.DumpToolStrip().Replace(Environment.NewLine, "|"));
            // Showing Chart again makes all the entries available once more.
            menus.GoTo("chart").Visible(true);
            Assert.Equal(
                "Chart(available=True)|\tZoom in(available=True)||\tZoom back(available=True)||\t----(available=True)||\tPrint(available=True)||\tExport(available=True)|||",
                manager.DumpToolStrip().Replace(Environment.NewLine, "|"));
        }
    }
}
