/*
 * Builds a labelled file picker: a flow panel holding an optional label, an editable combo box
 * with file-system autocompletion, and a "..." button that opens a file dialog. Deploy creates the
 * panel under the given parent and an inner builder over it. Later lookups of the combo box go
 * through that inner builder by id, so Deploy must run before any callback or Undeploy. An edit
 * that passes validation and a path accepted in the dialog both end in the same step, which passes
 * the combo box text to the callback given at construction.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace WelraFen.FluentWindows.BuildingBlocks
{
	public class FileSelectorBlock : BuildingBlockBase<FileSelectorBlock, ContainerControlBuilder>
	{
		private readonly Action<string> fileChangedAction;
		private readonly string id;
		private readonly string labelText;

		private readonly int width;

		public FileSelectorBlock(string id, string labelText, int width, Action<string> fileChangedAction)
		{
			this.id = id;
			this.labelText = labelText;
			this.width = width;
			this.fileChangedAction = fileChangedAction;
		}

		public override void Deploy(IContainerControlBuilder parent)
		{
			Parent = parent;

			var layoutPanel = new FlowLayoutPanel();
			layoutPanel.Dock = DockStyle.Fill;
			layoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			layoutPanel.AutoSize = true;
			parent.AddChildControl(layoutPanel);

			InnerBuilder = new ContainerControlBuilder(layoutPanel, this);

			if (labelText != null)
			{
				InnerBuilder.AddLabel(labelText)
					.Padding(0, 6, 0, 0);
			}
			InnerBuilder.AddComboBox(id)
				.OnValidated((o, e) => InitiateFileChangedAction())
				.Width(width);
			InnerBuilder.AddButton(id, "...", (o, e) => OpenFileSelectorDialog(parent));

			var comboBox = GetComboBox();
			comboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			comboBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
		}

		public override void Undeploy(IContainerControlBuilder parent)
		{
			InnerBuilder.Dispose();
		}

		private ComboBox GetComboBox()
		{
			return InnerBuilder.GetControl<ComboBox>(id);
		}

		private void InitiateFileChangedAction()
		{
			var comboBox = GetComboBox();
			fileChangedAction.Invoke(comboBox.Text);
		}

		private void OpenFileSelectorDialog(IBuilder builder)
		{
			using (var fileSelectorDialog = new OpenFileDialog())
			{
				var comboBox = GetComboBox();

				// Pre-filling the dialog with the current text opens it on the file already typed.
				// The text is replaced and the callback runs only when the dialog returns OK, so
				// cancelling changes neither.
				fileSelectorDialog.FileName = comboBox.Text;

				DialogResult result = fileSelectorDialog.ShowDialog(builder.OwnerForm);
				if (result == DialogResult.OK)
				{
					comboBox.Text = fileSelectorDialog.FileName;
					InitiateFileChangedAction();
				}
			}
		}
	}
}
