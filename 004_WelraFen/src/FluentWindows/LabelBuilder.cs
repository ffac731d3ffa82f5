/*
 * Wraps a Label or LinkLabel and adds text alignment. The Label property can cast Control back
 * because the constructor accepts only a Label.
 */
namespace WelraFen.FluentWindows
{
    using System.Drawing;
    using System.Windows.Forms;

    public class LabelBuilder : ControlBuilder<LabelBuilder>
    {
        public LabelBuilder(Label label)
            : base(label)
        {
        }

        public LabelBuilder TextAlign(ContentAlignment value)
        {
            Label.TextAlign = value;
            return this;
        }

        protected Label Label
        {
            get
            {
                return (Label)Control;
            }
        }
    }
}
