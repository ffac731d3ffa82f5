/*
 * Collects the entries of a context menu together with the single callback that receives the
 * action id of whichever entry is clicked. AddMenuItem returns the same object so calls can be
 * chained, and list order is display order.
 */
using System;
using System.Collections.Generic;

namespace WelraFen.FluentWindows.Menus
{
	public class ContextMenuConfiguration
	{
		private readonly Action<string> executeAction;
		private readonly List<ContextMenuItem> menuItems = new List<ContextMenuItem>();

		public ContextMenuConfiguration(Action<string> executeAction)
		{
			this.executeAction = executeAction;
		}

		public Action<string> ExecuteAction
		{
			get { return executeAction; }
		}

		public IList<ContextMenuItem> MenuItems
		{
			get { return menuItems; }
		}

		public ContextMenuConfiguration AddMenuItem(string actionId, int groupId, string text, bool isEnabled)
		{
			menuItems.Add(new ContextMenuItem(actionId, groupId, text, isEnabled));
			return this;
		}
	}
}
