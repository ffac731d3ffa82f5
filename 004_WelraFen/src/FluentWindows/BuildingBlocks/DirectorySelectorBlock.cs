/*
 * Building block that lays out an optional label, a directory path combo box with file-system
 * directory autocomplete, and a "..." button that opens a folder browser. When the combo box is
 * validated, or when the dialog closes with OK, the combo box text is passed to
 * directoryChangedAction. The combo box is not kept in a field; it is looked up by id through
 * InnerBuilder each time it is needed.
 */
using System.Windows.Forms;

namespace WelraFen.FluentWindows.BuildingBlocks
{
	public class DirectorySelectorBlock : BuildingBlockBase<DirectorySelectorBlock, ContainerControlBuilder>
	{
		private readonly System.Action<string> directoryChangedAction;
		private readonly string id;
		private readonly string labelText;
		private readonly int width;

		public DirectorySelectorBlock(string id, string labelText, int width, System.Action<string> directoryChangedAction)
		{
			this.id = id;
			this.labelText = labelText;
			this.width = width;
			this.directoryChangedAction = directoryChangedAction;
		}

		public override void Deploy(IContainerControlBuilder parent)
		{
			Parent = parent;
			var flowLayoutPanel = new FlowLayoutPanel();
			flowLayoutPanel.Dock = DockStyle.Fill;
			flowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			flowLayoutPanel.AutoSize = true;
			parent.AddChildControl(flowLayoutPanel);

			InnerBuilder = new ContainerControlBuilder(flowLayoutPanel, this);
			if (labelText != null)
			{
				InnerBuilder.AddLabel(labelText).Padding(0, 6, 0, 0);
			}

			InnerBuilder
				.AddComboBox(id).OnValidated(
					(o, e) =>
					{
						InitiateDirectoryChangedAction();
					})
				.Width(width);

			// The button reuses the combo box's id, and GetComboBox asks for a ComboBox by that
			// id.
			InnerBuilder.AddButton(
				id,
				"...",
				(o, e) =>
				{
					OpenDirectorySelectorDialog(parent);
				});

			var comboBox = GetComboBox();
			comboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			comboBox.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
		}

		public override void Undeploy(IContainerControlBuilder parent)
		{
			InnerBuilder.Dispose();
		}

		private ComboBox GetComboBox()
		{
			return InnerBuilder.GetControl<ComboBox>(id);
		}

		private void InitiateDirectoryChangedAction()
		{
			var comboBox = GetComboBox();
			directoryChangedAction(comboBox.Text);
		}

		private void OpenDirectorySelectorDialog(IBuilder builder)
		{
			using (var folderBrowserDialog = new FolderBrowserDialog())
			{
				var comboBox = GetComboBox();

				// The dialog opens at the typed path; if the user cancels, the text stays as it
				// was and the callback is not run.
				folderBrowserDialog.SelectedPath = comboBox.Text;

				// The dialog is modal to the owner form of the builder that deployed this block.
				var dialogResult = folderBrowserDialog.ShowDialog(builder.OwnerForm);
				if (dialogResult == DialogResult.OK)
				{
					comboBox.Text = folderBrowserDialog.SelectedPath;
					InitiateDirectoryChangedAction();
				}
			}
		}
	}
}
