using System;
using System.Reflection;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using Xunit;

// Windows Forms tests share one display; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.WelraFen
{
    internal static class WinForms
    {
        public static FormBuilder NewForm(out Form form)
        {
            form = new Form { Width = 640, Height = 480 };
            return new FormBuilder(form, "main");
        }

        /// <summary>
        /// Raises a control's event the way Windows Forms does, through its protected On method.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs args)
        {
            control.GetType().GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }
    }
}
