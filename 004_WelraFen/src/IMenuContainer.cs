using System.Collections.Generic;

namespace WelraFen
{
	/// <summary>
	/// A menu node holding child components in order; changes are reported up to the root.
	/// </summary>
	public interface IMenuContainer : IMenuComponent
	{
		IEnumerable<IMenuComponent> Children { get; }

		void AddChild(IMenuComponent menuComponent);

		void NotifyMenuComponentAdded(IMenuComponent menuComponent);

		void NotifyMenuComponentRemoved(IMenuComponent menuComponent, IMenuContainer exParent);

		void NotifyMenuComponentUpdated(IMenuComponent menuComponent);

		void RemoveChild(IMenuComponent menuComponent);
	}
}
