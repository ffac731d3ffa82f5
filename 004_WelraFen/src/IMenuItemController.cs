namespace WelraFen
{
	/// <summary>
	/// A leaf item of the menu model.
	/// </summary>
	public interface IMenuItemController : IMenuComponent
	{
		string DisplayedHotkey { get; set; }

		string Hotkey { get; set; }

		bool IsChecked { get; set; }

		void ExecuteCommand();
	}
}
