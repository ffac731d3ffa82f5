/*
 * Wraps a Panel, or a subclass such as FlowLayoutPanel, with fluent setters for scrolling,
 * auto-sizing, border and size limits. Child handling comes from ContainerControlBuilder.
 */
namespace WelraFen.FluentWindows
{
    using System.Drawing;
    using System.Windows.Forms;

    public class PanelBuilder : ContainerControlBuilder
    {
        public PanelBuilder(Panel panel)
            : base(panel)
        {
        }

        public PanelBuilder AutoScroll(bool value)
        {
            Panel.AutoScroll = value;
            return this;
        }

        public PanelBuilder AutoSize(AutoSizeMode value)
        {
            // AutoSizeMode has no effect unless AutoSize is on, so this method always turns
            // AutoSize on as well.
            Panel.AutoSize = true;
            Panel.AutoSizeMode = value;
            return this;
        }

        public PanelBuilder BorderStyle(BorderStyle value)
        {
            Panel.BorderStyle = value;
            return this;
        }

        public PanelBuilder MaxSize(int width, int height)
        {
            Panel.MaximumSize = new Size(width, height);
            return this;
        }

        public PanelBuilder MinHeight(int value)
        {
            // Only the height changes; the current minimum width is kept.
            Panel.MinimumSize = new Size(Panel.MinimumSize.Width, value);
            return this;
        }

        protected Panel Panel
        {
            get
            {
                return (Panel)Control;
            }
        }
    }
}
