using System;

namespace WelraFen
{
	/// <summary>
	/// The presenter of a dialog; ShowAsDialog returns the dialog's result.
	/// </summary>
	public interface IDialogPresenter : IDisposable
	{
		string ShowAsDialog();
	}
}
