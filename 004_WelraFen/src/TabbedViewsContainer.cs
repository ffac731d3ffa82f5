/*
 * Keeps views as pages of a tab control added to the owning area's builder, with each page's Tag
 * holding its presenter. Handlers registered in the constructor tell presenters when their page is
 * selected or deselected, and AddView also calls OnViewShown directly. Lookups scan the pages and
 * compare Tag by reference, then recover the page builder from the tab control builder when a page
 * must be selected or removed. As a leaf it has no sub-areas and is not split; disposal removes
 * and disposes every view before detaching the tab control.
 */
using System;
using System.Collections.Generic;
using WelraFen.FluentWindows;
using System.Windows.Forms;
using Valtenor.Common.Library;

namespace WelraFen
{
	public class TabbedViewsContainer : IDesktopAreaContents
	{

		#region framework stuff

		private bool disposed;
		private readonly IDesktopArea ownerArea;

		public TabbedViewsContainer(IDesktopArea ownerArea, ContainerControlBuilder parentBuilder)
		{
			this.ownerArea = ownerArea;
			this.parentBuilder = parentBuilder;
			tabControlBuilder = parentBuilder.AddTabControl(null);
			// Both handlers cast the page's Tag to IPresenter, so every page added must carry a
			// presenter.
			tabControlBuilder.OnTabSelected(tp => ((IPresenter)tp.Tag).OnViewShown());
			tabControlBuilder.OnTabDeselected(tp => ((IPresenter)tp.Tag).OnViewHidden());
		}

		readonly ContainerControlBuilder parentBuilder;
		TabControlBuilder tabControlBuilder;

		public IPresenter ViewInFront
		{
			get
			{
				var tabControl = (TabControl)tabControlBuilder.Control;
				// Needs at least one page, since SelectedTab is null when the control is empty.
				return (IPresenter)tabControl.SelectedTab.Tag;
			}
		}

		/// <summary>
		/// Implementation of Dispose pattern.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					DisposeOfAllViews();
					parentBuilder.Remove(tabControlBuilder);
					tabControlBuilder.Dispose();
				}
			}
			disposed = true;
		}

		private void DisposeOfAllViews()
		{
			var tabControl = (TabControl)tabControlBuilder.Control;
			// Page 0 is taken each time because RemoveView takes it out of the collection, and the
			// loop ends once the control is empty; each presenter is disposed after its page is
			// gone.
			while (tabControl.TabPages.Count > 0)
			{
				var tabPage = tabControl.TabPages[0];

				IPresenter presenter = (IPresenter)tabPage.Tag;
				this.RemoveView(presenter);
				presenter.Dispose();
			}
		}

		private TabPageBuilder FindTabPageBuilderForView(IPresenter presenter)
		{
			var tabControl = (TabControl)tabControlBuilder.Control;
			foreach (TabPage page in tabControl.TabPages)
			{
				// Reference comparison, so a presenter matches only its own page.
				if (page.Tag == presenter)
				{
					return tabControlBuilder.FindPageBuilder(page);
				}
			}
			return null;
		}

		#endregion
		public bool AddView(IPresenter presenter)
		{
			// A duplicate add throws instead of returning false.
			if (ContainsView(presenter))
			{
				throw new InvalidOperationException("Already contains the view");
			}
			var tab = tabControlBuilder.AddTabPage(presenter.ViewTitle);
			// Tag is set before BuildView and selection, because the selection handler reads it.
			tab.Tag = presenter;
			presenter.BuildView(tab);
			tabControlBuilder.SelectTabPage(tab);

			// notify the guy explicitly since when there were zero pages the events didn't work
			presenter.OnViewShown();
			return true;
		}

		public bool FocusOnView(IPresenter presenter)
		{
			var tabPageBuilder = FindTabPageBuilderForView(presenter);
			if (tabPageBuilder != null)
			{
				tabControlBuilder.SelectTabPage(tabPageBuilder);
				return true;
			}
			return false;
		}

		public bool ContainsView(IPresenter presenter)
		{
			var existing = FindTabPageBuilderForView(presenter);
			return (existing != null);
		}

		public IDesktopArea FindArea(string areaId)
		{
			// A tab leaf has no nested areas; the owning DesktopArea checks its own id before
			// calling this.
			return null;
		}

		public IDesktopArea FindOwnerAreaForView(IPresenter presenter)
		{
			if (ContainsView(presenter))
			{
				return ownerArea;
			}
			return null;
		}

		/// <summary>
		/// Does nothing, since the owning area has already passed itself to the action.
		/// </summary>
		public void ForEachArea(Action<IDesktopArea> action)
		{
		}

		public void ForEachView(Action<IPresenter> action)
		{
			var tabControl = (TabControl)tabControlBuilder.Control;
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				action((IPresenter)tabPage.Tag);
			}
		}

		public IList<IPresenter> ListViews()
		{
			// Returns a new list, so later tab changes do not alter it.
			var result = new List<IPresenter>();
			var tabControl = (TabControl)tabControlBuilder.Control;
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				result.Add((IPresenter)tabPage.Tag);
			}
			return result;
		}

		public bool RemoveView(IPresenter presenter)
		{
			var tabControl = (TabControl)tabControlBuilder.Control;
			for (int i = 0; i < tabControl.TabPages.Count; i++)
			{
				TabPage item = tabControl.TabPages[i];
				if (presenter == (IPresenter)item.Tag)
				{
					var tabBuilder = tabControlBuilder.FindPageBuilder(item);
					// The page is taken off the control before its builder is disposed; the
					// presenter itself is not disposed here.
					tabBuilder.RemoveFromTabControl();
					tabBuilder.Dispose();
					return true;
				}
			}
			return false;
		}

		public string Split(string splitConfiguration, IList<string> containerIds)
		{
			// DesktopArea.Split does not call this: for 'N' it keeps the leaf, and for 'V' or 'H'
			// it replaces the leaf with a split first.
			throw new InvalidOperationException();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
