/*
 * Wraps a FlowLayoutPanel and adds a FlowDirection setter. The FlowLayoutPanel cast holds because
 * the constructor accepts only a FlowLayoutPanel.
 */
namespace WelraFen.FluentWindows
{
    using System.Windows.Forms;

    public class FlowLayoutPanelBuilder : PanelBuilder
    {
        public FlowLayoutPanelBuilder(FlowLayoutPanel panel)
            : base(panel)
        {
        }

        public FlowLayoutPanelBuilder FlowDirection(FlowDirection value)
        {
            FlowLayoutPanel.FlowDirection = value;
            return this;
        }

        protected FlowLayoutPanel FlowLayoutPanel
        {
            get
            {
                return (FlowLayoutPanel)Control;
            }
        }
    }
}
