/*
 * Declares what presenters can ask of the user interface: the file-choosing methods give a bool,
 * and the dialog methods give their result as a string, the skippable one taking a setting id and
 * the properties that hold it.
 */
using System;
using Valtenor.Common.Props;

namespace WelraFen
{
	/// <summary>
	/// File dialogs, dialogs from the service registry and message boxes.
	/// </summary>
	public interface IUserInteraction
	{
		bool LetUserChooseFileToOpen(ChooseFileSettings settings);

		bool LetUserChooseFileToSave(ChooseFileSettings settings);

		string ShowDialog(IDialogPresenter presenter);

		string ShowDialog<TDialogPresenter>(Action<TDialogPresenter> configureDialog, Action<TDialogPresenter, string> processResult) where TDialogPresenter : IDialogPresenter;

		void ShowError(string errorTitle, string errorMessage);

		void ShowMessage(string message);

		string ShowSkippableDialog(string message, string skippableCheckBoxText, string skippableSettingId, IProperties properties);
	}
}
