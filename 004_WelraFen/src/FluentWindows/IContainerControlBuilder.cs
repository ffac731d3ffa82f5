using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	/// <summary>
	/// A builder that holds the controls of other builders.
	/// </summary>
	public interface IContainerControlBuilder : IBuilder
	{
		void AddChildControl(Control controlToAdd);

		FlowLayoutPanelBuilder AddFlowLayoutPanel(DockStyle style, FlowDirection flowDirection);

		void RemoveChildControl(Control control);
	}
}
