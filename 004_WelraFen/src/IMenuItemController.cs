namespace WelraFen
{
	/// <summary>
	/// A leaf item of the menu model.
	/// </summary>
	public interface IMenuItemController : IMenuComponent
	{
	}
}
