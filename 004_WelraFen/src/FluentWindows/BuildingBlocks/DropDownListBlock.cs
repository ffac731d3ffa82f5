/*
 * Generic building block that, on Deploy, adds an auto-sizing flow panel to the parent holding an
 * optional label and a drop-down list of TElement items, and exposes that list's builder through
 * DropDownList. Undeploy disposes the list builder before the inner container builder, and both
 * need Deploy to have run first.
 */
using System.Windows.Forms;
using WelraFen;
using WelraFen.FluentWindows;

namespace WelraFen.FluentWindows.BuildingBlocks
{
	public class DropDownListBlock<TElement> : BuildingBlockBase<DropDownListBlock<TElement>, ContainerControlBuilder>
	{
		private readonly string id;
		private readonly string labelText;
		private DropDownListBuilder<TElement> dropDownListBuilder;

		public DropDownListBlock(string id, string labelText)
		{
			this.id = id;
			this.labelText = labelText;
		}

		public DropDownListBuilder<TElement> DropDownList
		{
			get { return dropDownListBuilder; }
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

			// DropDownList returns null until this assignment runs.
			dropDownListBuilder = InnerBuilder.AddDropDownList<TElement>(id);
		}

		public override void Undeploy(IContainerControlBuilder parent)
		{
			dropDownListBuilder.Dispose();
			InnerBuilder.Dispose();
		}
	}
}
