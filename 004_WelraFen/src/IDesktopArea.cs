namespace WelraFen
{
	/// <summary>
	/// An area of the desktop, with its id.
	/// </summary>
	public interface IDesktopArea : IDesktopAreaContents
	{
		string Id { get; set; }
	}
}
