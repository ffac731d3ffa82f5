using System.Windows.Forms;

namespace WelraFen
{
	/// <summary>
	/// The program's main form; the caller's.
	/// </summary>
	public interface IDesktopForm
	{
		Form Form { get; }
	}
}
