namespace WelraFen
{
	/// <summary>
	/// A node of the menu model.
	/// </summary>
	public interface IMenuComponent
	{
		string Description { get; set; }

		string GroupId { get; set; }

		string Id { get; set; }

		bool IsEnabled { get; set; }

		bool IsReallyVisible { get; }

		bool IsVisible { get; set; }

		IMenuContainer Parent { get; set; }

		string Text { get; set; }

		IMenuComponent Find(string componentId);
	}
}
