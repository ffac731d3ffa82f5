/*
 * Builds a fill-docked TabControl and keeps one builder per page in a list parallel to TabPages,
 * so a page index reported by the control maps to the builder at the same index. Adding and
 * removing pages update both lists together, and the selection and event lookups depend on that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class TabControlBuilder : ControlBuilder<TabControlBuilder>
	{
		private List<TabPageBuilder> pageBuilders = new List<TabPageBuilder>();

		public TabControlBuilder(TabControl tabControl) : base(tabControl)
		{
			Dock(DockStyle.Fill);
		}

		protected TabControl TabControl
		{
			get { return (TabControl) Control; }
		}

		public TabPageBuilder AddTabPage(string tabText)
		{
			var tabPage = new TabPage(tabText);
			TabControl.TabPages.Add(tabPage);
			var tabPageBuilder = new TabPageBuilder(tabPage, this);
			pageBuilders.Add(tabPageBuilder);
			return tabPageBuilder;
		}

		public TabPageBuilder FindPageBuilder(TabPage page)
		{
			// Matches by reference and returns null when the page has no builder here.
			return pageBuilders.Find(b => b.TabPage == page);
		}

		public TabControlBuilder SelectTabPage(TabPageBuilder pageBuilder)
		{
			// The list index is used as the control's page index, which holds only while both
			// lists stay in step.
			int pageIndex = pageBuilders.FindIndex(pb => pb == pageBuilder);
			TabControl.SelectedIndex = pageIndex;
			return this;
		}

		public TabControlBuilder OnTabDeselected(Action<TabPageBuilder> handler)
		{
			TabControl.Deselected += (o, e) =>
			                         	{
			                         		// The bounds check skips events whose page index has
			                         		// no builder, such as a negative one.
			                         		if (e.TabPageIndex < pageBuilders.Count && e.TabPageIndex >= 0)
			                         		{
			                         			handler(pageBuilders[e.TabPageIndex]);
			                         		}
			                         	};
			return this;
		}

		public TabControlBuilder OnTabSelected(Action<TabPageBuilder> handler)
		{
			TabControl.Selected += (o, e) =>
			                       	{
			                       		if (e.TabPageIndex < pageBuilders.Count && e.TabPageIndex >= 0)
			                       		{
			                       			handler(pageBuilders[e.TabPageIndex]);
			                       		}
			                       	};
			return this;
		}

		public TabControlBuilder RemoveTabPage(TabPageBuilder builder)
		{
			TabControl.TabPages.Remove(builder.TabPage);
			pageBuilders.Remove(builder);
			return this;
		}
	}
}
