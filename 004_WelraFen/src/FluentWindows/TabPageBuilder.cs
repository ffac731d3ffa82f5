/*
 * Wraps one tab page as a container builder that remembers its owning tab control builder. Through
 * that owner a page can select or remove itself and keep the owner's page list in step.
 */
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class TabPageBuilder : ContainerControlBuilder
	{
		private readonly TabPage tabPage;
		private readonly TabControlBuilder ownerTabControlBuilder;

		public TabPageBuilder(TabPage page, TabControlBuilder tabControlBuilder) : base(page, tabControlBuilder)
		{
			tabPage = page;
			ownerTabControlBuilder = tabControlBuilder;
		}

		public TabControlBuilder OwnerTabControlBuilder
		{
			get { return ownerTabControlBuilder; }
		}

		public TabPage TabPage
		{
			get { return tabPage; }
		}

		public TabPageBuilder BringToFront()
		{
			ownerTabControlBuilder.SelectTabPage(this);
			return this;
		}

		public void RemoveFromTabControl()
		{
			ownerTabControlBuilder.RemoveTabPage(this);
		}
	}
}
