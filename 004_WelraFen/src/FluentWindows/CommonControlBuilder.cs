/*
 * Gives any control the shared fluent builder methods without adding members of its own.
 */
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class CommonControlBuilder : ControlBuilder<CommonControlBuilder>
	{
		public CommonControlBuilder(Control control) : base(control)
		{}
	}
}
