/*
 * Event data naming a menu component and a parent container; for removals, MenuRoot passes the
 * former parent.
 */
using System;

namespace WelraFen
{
	public class MenuComponentEventArgs : EventArgs
	{
		private IMenuContainer parent;
		private IMenuComponent menuComponent;

		public MenuComponentEventArgs(IMenuComponent menuComponent, IMenuContainer parent)
		{
			this.menuComponent = menuComponent;
			this.parent = parent;
		}

		public IMenuComponent MenuComponent
		{
			get { return menuComponent; }
		}

		public IMenuContainer Parent
		{
			get { return parent; }
		}
	}
}
