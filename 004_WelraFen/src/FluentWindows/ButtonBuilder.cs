/*
 * Wraps a Button and can register it as the default or cancel button of the form that contains it.
 * Both methods walk up the parent chain to the nearest Form, so the button must already be placed
 * inside a form.
 */
namespace WelraFen.FluentWindows
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    public class ButtonBuilder : ControlBuilder<ButtonBuilder>
    {
        public ButtonBuilder(Button button)
            : base(button)
        {
        }

        public Button Button
        {
            get
            {
                return (Button)Control;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public ButtonBuilder SetAsCancelButton()
        {
            Control parentControl = Control.Parent;
            // Without a Form ancestor the walk reaches a null parent, and reading its Parent
            // throws NullReferenceException.
            while (!(parentControl is Form))
            {
                parentControl = parentControl.Parent;
            }

            var form = (Form)parentControl;
            form.CancelButton = Button;
            return this;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        public ButtonBuilder SetAsDefault()
        {
            Control parentControl = Control.Parent;
            while (!(parentControl is Form))
            {
                parentControl = parentControl.Parent;
            }

            var form = (Form)parentControl;
            // The AcceptButton is the one the form clicks when Enter is pressed; CancelButton
            // above is clicked on Escape.
            form.AcceptButton = Button;
            return this;
        }
    }
}
