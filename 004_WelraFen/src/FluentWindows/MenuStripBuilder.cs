/*
 * Wraps a MenuStrip as a container builder docked to the top, and exposes the strip so a form
 * builder can reorder it.
 */
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class MenuStripBuilder : ContainerControlBuilder
	{
		private MenuStrip menuStrip;

		public MenuStripBuilder(MenuStrip menuStrip)
			: base(menuStrip)
		{
			this.menuStrip = menuStrip;

			Dock(DockStyle.Top);
		}

		public MenuStrip MenuStrip
		{
			get { return menuStrip; }
		}
	}
}
