using System;
using System.Collections.Generic;

namespace WelraFen
{
	/// <summary>
	/// Menu node holding its children in order. Additions, removals and updates are passed up the
	/// parent chain to the root, which raises them as events.
	/// </summary>
	public class MenuContainer : MenuComponent, IMenuContainer
	{
		private readonly List<IMenuComponent> children = new List<IMenuComponent>();

		public IEnumerable<IMenuComponent> Children
		{
			get { return children; }
		}

		/// <summary>
		/// The child is given its parent and appended before it is reported.
		/// </summary>
		public void AddChild(IMenuComponent menuComponent)
		{
			menuComponent.Parent = this;
			children.Add(menuComponent);
			NotifyMenuComponentAdded(menuComponent);
		}

		public override IMenuComponent Find(string componentId)
		{
			if (string.Compare(Id, componentId, StringComparison.Ordinal) == 0)
			{
				return this;
			}
			foreach (IMenuComponent child in children)
			{
				IMenuComponent found = child.Find(componentId);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public virtual void NotifyMenuComponentAdded(IMenuComponent menuComponent)
		{
			if (Parent != null)
			{
				Parent.NotifyMenuComponentAdded(menuComponent);
			}
		}

		public virtual void NotifyMenuComponentRemoved(IMenuComponent menuComponent, IMenuContainer exParent)
		{
			if (Parent != null)
			{
				Parent.NotifyMenuComponentRemoved(menuComponent, exParent);
			}
		}

		public virtual void NotifyMenuComponentUpdated(IMenuComponent menuComponent)
		{
			if (Parent != null)
			{
				Parent.NotifyMenuComponentUpdated(menuComponent);
			}
		}

		/// <summary>
		/// The child is taken out and loses its parent before it is reported with its former parent.
		/// </summary>
		public void RemoveChild(IMenuComponent menuComponent)
		{
			children.Remove(menuComponent);
			menuComponent.Parent = null;
			NotifyMenuComponentRemoved(menuComponent, this);
		}
	}
}
