namespace WelraFen
{
	/// <summary>
	/// A view shown on the desktop.
	/// </summary>
	public interface IDesktopView
	{
	}
}
