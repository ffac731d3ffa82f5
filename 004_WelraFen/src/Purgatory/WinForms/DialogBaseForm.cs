using System.Windows.Forms;

namespace WelraFen.Purgatory.WinForms {
	/// <summary>
	/// Base form of a dialog view of type TView with a presenter of type TPresenter.
	/// </summary>
	public class DialogBaseForm<TView, TPresenter> : Form {
	}
}
