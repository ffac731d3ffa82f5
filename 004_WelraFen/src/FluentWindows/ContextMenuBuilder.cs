/*
 * Fills a ContextMenuStrip from a ContextMenuConfiguration, either into a new strip or into an
 * existing one that is cleared first. Each menu item carries its ContextMenuItem in Tag. All
 * clicks go through one handler, which passes that item's action id to the configuration's
 * ExecuteAction.
 */
using System;
using System.Windows.Forms;

using WelraFen.FluentWindows.Menus;

namespace WelraFen.FluentWindows
{
	public class ContextMenuBuilder
	{
		private ContextMenuConfiguration contextMenuConfiguration;

		public ContextMenuStrip Build(ContextMenuConfiguration contextMenuConfiguration)
		{
			var menu = new ContextMenuStrip();
			BuildMenu(menu, contextMenuConfiguration);
			return menu;
		}

		public void Build(ContextMenuStrip contextMenuStrip, ContextMenuConfiguration contextMenuConfiguration)
		{
			contextMenuStrip.Items.Clear();
			BuildMenu(contextMenuStrip, contextMenuConfiguration);
		}

		private void BuildMenu(ContextMenuStrip menu, ContextMenuConfiguration contextMenuConfiguration)
		{
			// Only the latest configuration is kept, so clicks on a strip built earlier by this
			// builder are routed to the newer configuration's ExecuteAction.
			this.contextMenuConfiguration = contextMenuConfiguration;

			int currentGroupId = -1;

			foreach (var item in contextMenuConfiguration.MenuItems)
			{
				// A separator is inserted when the group id changes between neighbouring items,
				// never before the first. For example, groups 1, 1, 2 give item, item, separator,
				// item. Equal ids that are not adjacent are not merged.
				if (currentGroupId != -1 && currentGroupId != item.GroupId)
				{
					var separator = new ToolStripSeparator();
					menu.Items.Add(separator);
				}

				var menuItem = new ToolStripMenuItem(item.Text);
				menuItem.Tag = item;
				menuItem.Enabled = item.IsEnabled;
				menuItem.Click += MenuItemClick;
				menu.Items.Add(menuItem);

				currentGroupId = item.GroupId;
			}
		}

		private void MenuItemClick(object sender, EventArgs e)
		{
			var menu = (ToolStripMenuItem) sender;
			var contextMenuItem = (ContextMenuItem) menu.Tag;
			contextMenuConfiguration.ExecuteAction.Invoke(contextMenuItem.ActionId);
		}
	}
}
