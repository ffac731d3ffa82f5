/*
 * Leaf menu item that adds hotkey, displayed hotkey and checked state to the shared menu component
 * properties; none of these three setters notifies the parent.
 */
using System;

namespace WelraFen
{
	public class MenuItemController : MenuComponent, IMenuItemController
	{
		private string displayedHotkey;
		private string hotkey;
		private bool isChecked;

		public string DisplayedHotkey
		{
			get
			{
				return displayedHotkey;
			}
			set
			{
				displayedHotkey = value;
			}
		}

		public string Hotkey
		{
			get
			{
				return hotkey;
			}
			set
			{
				hotkey = value;
			}
		}

		public bool IsChecked
		{
			get
			{
				return isChecked;
			}
			set
			{
				isChecked = value;
			}
		}

		public void ExecuteCommand()
		{
			throw new NotImplementedException();
		}

		public override IMenuComponent Find(string componentId)
		{
			// A leaf matches only its own id, compared ordinally so case must agree exactly; any
			// other id gives null.
			if (string.Compare(Id, componentId, StringComparison.Ordinal) == 0)
			{
				return this;
			}
			else
			{
				return null;
			}
		}
	}
}
