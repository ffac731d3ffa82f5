/*
 * Fluent builder that grows a menu tree under a root, one pending component at a time. Item and
 * Menu each create a component and mark it pending; Id, Text and Visible then apply to it. The
 * next Item, Menu, GoTo, Remove, Up or an explicit Commit adds it to the current parent container.
 * Committing a menu also makes it the current parent, so the items that follow nest inside it
 * until Up moves back out. A group id set with Group goes to each following item until the next
 * Menu, which takes it and then clears it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace WelraFen
{
	public class NewMenuBuilder
	{
		private bool shouldAddCurrentComponent;
		private IMenuContainer currentParentContainer;
		private IMenuComponent currentComponent;
		private string currentGroupId;
		private IMenuItemController currentItem;
		private IMenuRoot rootMenuContainer;

		public NewMenuBuilder()
		{
			rootMenuContainer = new MenuRoot();
			currentParentContainer = rootMenuContainer;
			currentComponent = currentParentContainer;
		}

		public NewMenuBuilder(IMenuRoot root)
		{
			rootMenuContainer = root;
			currentParentContainer = rootMenuContainer;
			currentComponent = currentParentContainer;
		}

		public IMenuRoot Root
		{
			get
			{
				return rootMenuContainer;
			}
		}

		public NewMenuBuilder Up
		{
			get
			{
				Commit();
				currentParentContainer = currentParentContainer.Parent;

				return this;
			}
		}

		public void Commit()
		{
			if (shouldAddCurrentComponent)
			{
				currentParentContainer.AddChild(currentComponent);

				shouldAddCurrentComponent = false;
				if (currentComponent is IMenuContainer)
				{
					currentParentContainer = (IMenuContainer)currentComponent;
				}
			}
		}

		public NewMenuBuilder Group(string groupId)
		{
			currentGroupId = groupId;

			return this;
		}

		public NewMenuBuilder Id(string componentId)
		{
			// Applies to the pending component, or after GoTo to the component that was found, or
			// at the start to the root itself.
			currentComponent.Id = componentId;
			return this;
		}

		public NewMenuBuilder Item(string text)
		{
			Commit();

			currentItem = new MenuItemController();

			shouldAddCurrentComponent = true;
			currentItem.Text = text;
			currentItem.GroupId = currentGroupId;
			currentComponent = currentItem;

			return this;
		}

		public NewMenuBuilder Menu(string text)
		{
			Commit();

			IMenuContainer newComponent = new MenuContainer();

			shouldAddCurrentComponent = true;
			newComponent.Text = text;
			newComponent.GroupId = currentGroupId;
			currentComponent = newComponent;

			// reset group id
			currentGroupId = null;

			return this;
		}

		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public NewMenuBuilder GoTo(string componentId)
		{
			Commit();

			// Find searches from the root, so only committed components can be found; the Commit
			// above makes the pending one findable.
			IMenuComponent menuItem = rootMenuContainer.Find(componentId);
			if (menuItem == null)
			{
				throw new ArgumentException("The component does not exist");
			}
			currentComponent = menuItem;
			// A found container becomes the parent for new components; for a found item, its own
			// parent becomes current, so new items are added beside it.
			if (menuItem is IMenuContainer)
			{
				currentItem = null;
				currentParentContainer = (IMenuContainer)menuItem;
			}
			else
			{
				currentItem = (IMenuItemController)menuItem;
				currentParentContainer = menuItem.Parent;
			}

			return this;
		}

		public NewMenuBuilder Remove(string componentId)
		{
			Commit();

			IMenuComponent menuItemToRemove = rootMenuContainer.Find(componentId);
			if (menuItemToRemove == null)
			{
				throw new ArgumentException("The component does not exist");
			}

			if (menuItemToRemove.Parent == null)
			{
				throw new ArgumentException("Cannot remove the root menu container");
			}

			menuItemToRemove.Parent.RemoveChild(menuItemToRemove);

			return this;
		}

		public NewMenuBuilder Text(string value)
		{
			currentComponent.Text = value;
			return this;
		}

		public NewMenuBuilder Visible(bool value)
		{
			currentComponent.IsVisible = value;
			return this;
		}
	}
}
