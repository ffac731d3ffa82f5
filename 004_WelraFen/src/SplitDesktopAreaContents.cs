/*
 * Divides an area into two panels of a split container, where each panel's Tag holds a child
 * DesktopArea built on that panel. Searches and additions go to the first child and reach the
 * second only when the first reports false or null, so the first panel wins. ForEachArea and
 * ForEachView visit both children in order, and Split passes the leftover configuration string
 * from the first child to the second. Disposal disposes both children, then detaches and disposes
 * the split control.
 */
using System;
using System.Collections.Generic;
using Valtenor.Common.Library;
using WelraFen.FluentWindows;
using System.Windows.Forms;

namespace WelraFen
{
	public class SplitDesktopAreaContents : IDesktopAreaContents
	{
		#region framework stuff

		private bool disposed;

		public SplitDesktopAreaContents(Orientation orientation, ContainerControlBuilder parentBuilder)
		{
			this.parentBuilder = parentBuilder;
			// The split control is added to the parent builder here, so constructing this object
			// changes the UI at once; orientation is read back from this builder rather than
			// stored.
			splitContainerBuilder = parentBuilder.AddSplitContainer(null, orientation);
			// Each panel serves as the container builder of its child area, so that child's
			// contents are added inside the panel.
			splitContainerBuilder.FirstPanel.Tag = new DesktopArea(splitContainerBuilder.FirstPanel);
			splitContainerBuilder.SecondPanel.Tag = new DesktopArea(splitContainerBuilder.SecondPanel);
		}

		readonly ContainerControlBuilder parentBuilder;
		SplitContainerBuilder splitContainerBuilder;

		public Orientation Orientation
		{
			get { return splitContainerBuilder.Orientation; }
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
					((DesktopArea)splitContainerBuilder.FirstPanel.Tag).Dispose();
					((DesktopArea)splitContainerBuilder.SecondPanel.Tag).Dispose();
					// Both children are disposed first, while their panels still exist; only then
					// is the split control removed from the parent and disposed.
					parentBuilder.Remove(splitContainerBuilder);
					splitContainerBuilder.Dispose();
				}
			}
			disposed = true;
		}

		#endregion
		#region IDesktopAreaContents Members

		public bool AddView(IPresenter presenter)
		{
			// The second panel is tried only when the first returns false. A tabbed leaf returns
			// true on success, so the first leaf reached takes the view.
			bool result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).AddView(presenter);
			if (!result)
			{
				result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).AddView(presenter);
			}
			return result;
		}

		public bool FocusOnView(IPresenter presenter)
		{
			bool result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).FocusOnView(presenter);
			if (!result)
			{
				result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).FocusOnView(presenter);
			}
			return result;
		}

		public bool ContainsView(IPresenter presenter)
		{
			bool result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).ContainsView(presenter);
			if (!result)
			{
				result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).ContainsView(presenter);
			}
			return result;
		}

		public IDesktopArea FindArea(string areaId)
		{
			// Null means the id was not found in that subtree.
			IDesktopArea result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).FindArea(areaId);
			if (result == null)
			{
				result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).FindArea(areaId);
			}
			return result;
		}

		public IDesktopArea FindOwnerAreaForView(IPresenter presenter)
		{
			IDesktopArea result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).FindOwnerAreaForView(presenter);
			if (result == null)
			{
				result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).FindOwnerAreaForView(presenter);
			}
			return result;
		}

		public void ForEachArea(Action<IDesktopArea> action)
		{
			((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).ForEachArea(action);
			((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).ForEachArea(action);
		}

		public void ForEachView(Action<IPresenter> action)
		{
			((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).ForEachView(action);
			((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).ForEachView(action);
		}

		public bool RemoveView(IPresenter presenter)
		{
			bool result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).RemoveView(presenter);
			if (!result)
			{
				result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).RemoveView(presenter);
			}
			return result;
		}

		public string Split(string splitConfiguration, IList<string> containerIds)
		{
			// The first child consumes its share of the string and of containerIds and returns the
			// rest, which the second child then parses. Example: with "NN", the first child takes
			// 'N' and returns "N", and the second takes that and returns "".
			string result = ((DesktopArea)(splitContainerBuilder.FirstPanel.Tag)).Split(splitConfiguration, containerIds);
			result = ((DesktopArea)(splitContainerBuilder.SecondPanel.Tag)).Split(result, containerIds);
			return result;
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
