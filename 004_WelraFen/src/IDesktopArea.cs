namespace WelraFen
{
	/// <summary>
	/// An area of the desktop, with its contents and its id.
	/// </summary>
	public interface IDesktopArea : IDesktopAreaContents
	{
		IDesktopAreaContents Contents { get; set; }

		string Id { get; set; }
	}
}
