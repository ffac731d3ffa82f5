/*
 * Building block that, when deployed into a parent container builder, adds an auto-sizing flow
 * panel holding an optional label and a combo box, and exposes that combo box's builder. Deploy
 * must run before ComboBox is read or Undeploy is called, since both rely on the builders it
 * creates.
 */
using System.Windows.Forms;
using WelraFen;
using WelraFen.FluentWindows;

namespace WelraFen.FluentWindows.BuildingBlocks
{
	public class ComboBoxBlock : BuildingBlockBase<ComboBoxBlock, ContainerControlBuilder>
	{
		private readonly string id;
		private readonly string labelText;
		private ComboBoxBuilder comboBoxBuilder;

		public ComboBoxBlock(string id, string labelText)
		{
			this.id = id;
			this.labelText = labelText;
		}

		public ComboBoxBuilder ComboBox
		{
			get { return comboBoxBuilder; }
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
			// A null labelText leaves out the label, so the combo box is the panel's only child.
			if (labelText != null)
			{
				InnerBuilder.AddLabel(labelText).Padding(0, 6, 0, 0);
			}

			comboBoxBuilder = InnerBuilder.AddComboBox(id);
		}

		public override void Undeploy(IContainerControlBuilder parent)
		{
			comboBoxBuilder.Dispose();
			InnerBuilder.Dispose();
		}
	}
}
