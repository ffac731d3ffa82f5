using System;
using System.Windows.Forms;
using WelraFen.Ioc;
using WelraFen.Purgatory;
using Valtenor.Common.Props;
using log4net;

namespace WelraFen
{
	public class UserInteraction : IUserInteraction
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(UserInteraction));

		private readonly IDesktopForm mainForm;
		private readonly IServiceRegistry serviceRegistry;

		public UserInteraction(IServiceRegistry serviceRegistry, IDesktopForm mainForm)
		{
			this.serviceRegistry = serviceRegistry;
			this.mainForm = mainForm;
		}

		public bool LetUserChooseFileToOpen(ChooseFileSettings settings)
		{
			using (var dialog = new OpenFileDialog())
			{
				dialog.AddExtension = settings.AddExtension;
				dialog.CheckFileExists = settings.CheckFileExists;
				dialog.CheckPathExists = settings.CheckPathExists;
				dialog.DefaultExt = settings.DefaultExtension;
				dialog.Filter = settings.Filter;
				dialog.FilterIndex = settings.FilterIndex;
				dialog.InitialDirectory = settings.InitialDirectory;
				dialog.Multiselect = settings.Multiselect;
				dialog.SupportMultiDottedExtensions = settings.SupportMultiDottedExtensions;
				dialog.Title = settings.Title;

				var dialogResult = dialog.ShowDialog(mainForm.Form);

				// The file names are copied back even after Cancel, so callers must check the
				// returned flag before using them.
				settings.FileName = dialog.FileName;
				settings.FileNames = dialog.FileNames;

				return dialogResult == DialogResult.OK;
			}
		}

		public bool LetUserChooseFileToSave(ChooseFileSettings settings)
		{
			using (var dialog = new SaveFileDialog())
			{
				dialog.AddExtension = settings.AddExtension;
				dialog.CheckFileExists = settings.CheckFileExists;
				dialog.CheckPathExists = settings.CheckPathExists;
				dialog.DefaultExt = settings.DefaultExtension;
				// Unlike the open dialog, this one starts from the caller's FileName and does not
				// set Multiselect.
				dialog.FileName = settings.FileName;
				dialog.Filter = settings.Filter;
				dialog.FilterIndex = settings.FilterIndex;
				dialog.InitialDirectory = settings.InitialDirectory;
				dialog.SupportMultiDottedExtensions = settings.SupportMultiDottedExtensions;
				dialog.Title = settings.Title;

				var dialogResult = dialog.ShowDialog(mainForm.Form);

				settings.FileName = dialog.FileName;
				settings.FileNames = dialog.FileNames;

				return dialogResult == DialogResult.OK;
			}
		}

		public string ShowDialog(IDialogPresenter presenter)
		{
			return presenter.ShowAsDialog();
		}

		public string ShowDialog<TDialogPresenter>(Action<TDialogPresenter> configureDialog, Action<TDialogPresenter, string> processResult) where TDialogPresenter : IDialogPresenter
		{
			string result;
			// The presenter is resolved on each call and disposed when this block ends, after
			// processResult has run, so neither callback can keep using it later.
			using (var presenter = serviceRegistry.GetService<TDialogPresenter>())
			{
				// configure presenter from a generic action
				if (configureDialog != null)
				{
					configureDialog(presenter);
				}

				result = ShowDialog(presenter);

				if (processResult != null)
				{
					processResult(presenter, result);
				}
			}

			return result;
		}

		public void ShowError(string errorTitle, string errorMessage)
		{
			if (mainForm.Form.InvokeRequired)
			{
				// Calls ShowError again on the form's thread and returns, so the box and the log
				// entry happen once, on that thread; Invoke waits until that call finishes.
				mainForm.Form.Invoke(new ShowErrorDelegate(ShowError), new object[] { errorTitle, errorMessage });
				return;
			}

			MessageBox.Show(mainForm.Form, errorMessage, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

			// The error is logged at Info level, only after the user has closed the box.
			log.Info(errorMessage);
		}

		private delegate void ShowErrorDelegate(string errorTitle, string errorMessage);

		public void ShowMessage(string message)
		{
			if (mainForm.Form.InvokeRequired)
			{
				mainForm.Form.Invoke(new Action<string>(ShowMessage), new object[] { message });
				return;
			}

			MessageBox.Show(mainForm.Form, message);
		}

		public string ShowSkippableDialog(string message, string skippableCheckBoxText, string skippableSettingId, IProperties properties)
		{
			bool? skip = properties.Get2<bool>(skippableSettingId);
			// A missing or false setting shows the box; the view is resolved by name and receives
			// the setting id, properties, message and check-box text as named arguments.
			if (skip == null || (bool)skip == false)
			{
				var service = serviceRegistry.GetServiceByName<ISkippableMessageBoxView>("SkippableMessageBox", new object[] { "skippableSettingId", skippableSettingId, "properties", properties, "message", message, "skippableCheckBoxText", skippableCheckBoxText });
				return service.ShowAsDialog();
			}
			// When the box is skipped, nothing is shown and the method returns "OK", the name of
			// DialogResult.OK.
			return DialogResult.OK.ToString();
		}
	}
}
