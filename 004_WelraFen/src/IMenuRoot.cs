using System;

namespace WelraFen
{
	/// <summary>
	/// The root of the menu model, raising events for changes anywhere below it.
	/// </summary>
	public interface IMenuRoot : IMenuContainer
	{
		event EventHandler<MenuComponentEventArgs> MenuComponentAdded;

		event EventHandler<MenuComponentEventArgs> MenuComponentRemoved;

		event EventHandler<MenuComponentEventArgs> MenuComponentUpdated;
	}
}
