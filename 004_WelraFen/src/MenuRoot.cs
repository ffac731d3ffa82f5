/*
 * Menu container at the top of a tree that raises an event for each added, removed or updated
 * notification it receives, carrying the component and a parent. When no handler is attached, the
 * notification is dropped.
 */
using System;

namespace WelraFen
{
	public class MenuRoot : MenuContainer, IMenuRoot
	{
		public event EventHandler<MenuComponentEventArgs> MenuComponentAdded;
		public event EventHandler<MenuComponentEventArgs> MenuComponentRemoved;
		public event EventHandler<MenuComponentEventArgs> MenuComponentUpdated;

		public override void NotifyMenuComponentAdded(IMenuComponent menuComponent)
		{
			if (MenuComponentAdded != null)
			{
				MenuComponentAdded(this, new MenuComponentEventArgs(menuComponent, menuComponent.Parent));
			}
		}

		public override void NotifyMenuComponentRemoved(IMenuComponent menuComponent, IMenuContainer exParent)
		{
			if (MenuComponentRemoved != null)
			{
				// Uses the exParent argument, whereas the other two notifications read
				// menuComponent.Parent.
				MenuComponentRemoved(this, new MenuComponentEventArgs(menuComponent, exParent));
			}
		}

		public override void NotifyMenuComponentUpdated(IMenuComponent menuComponent)
		{
			if (MenuComponentUpdated != null)
			{
				MenuComponentUpdated(this, new MenuComponentEventArgs(menuComponent, menuComponent.Parent));
			}
		}
	}
}
