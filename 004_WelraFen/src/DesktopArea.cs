/*
 * Holds one node of a layout tree. Each area forwards its view operations to one contents object:
 * either a tabbed container of views, or a two-pane split whose panels each carry a child
 * DesktopArea. Split reads a configuration string one character at a time, replacing the contents
 * where needed and taking area ids in order, so nested splits recurse until the string runs out.
 * Replacing contents through the setter disposes the old contents first, and disposing the area
 * disposes whatever contents it holds.
 */
using System;
using System.Collections.Generic;
using Valtenor.Common.Library;
using WelraFen.FluentWindows;
using System.Windows.Forms;

namespace WelraFen
{
	/**
	 * Represents an area on the desktop. It "owns" all its subareas (splits, tabs, etc.) and the views within them.
	 */
	public class DesktopArea : IDesktopArea
	{
		#region IDesktopAreaContents Members

		private IDesktopAreaContents contents;
		private bool disposed;
		private string id;
		private ContainerControlBuilder containerBuilder;

		public IDesktopAreaContents Contents
		{
			get { return contents; }
			// Setting any value, null included, disposes the previous contents, so the old object
			// must not be used afterwards.
			set { 
				if (contents != null)
				{
					contents.Dispose();
				}
				contents = value; 
			}
		}

		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		#endregion
		public DesktopArea(ContainerControlBuilder containerBuilder)
		{
			this.containerBuilder = containerBuilder;
		}

		public ContainerControlBuilder ContainerBuilder
		{
			get { return containerBuilder; }
			set { containerBuilder = value; }
		}


		#region framework stuff

		/// <summary>
		/// Implementation of the dispose pattern
		/// </summary>
		/// <param name="disposing">True if the Dispose method was called, false for the destructor</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					if (contents != null)
					{
						contents.Dispose();
					}
					DisposeOfManagedResources();
				}
			}
			disposed = true;
		}

		/// <summary>
		/// sample protected method, in which managed resources are released
		/// </summary>
		protected virtual void DisposeOfManagedResources()
		{
		}
		#endregion
		#region IDesktopAreaContents Members

		public bool AddView(IPresenter presenter)
		{
			return contents.AddView(presenter);
		}

		public bool FocusOnView(IPresenter presenter)
		{
			return contents.FocusOnView(presenter);
		}

		public bool ContainsView(IPresenter presenter)
		{
			return contents.ContainsView(presenter);
		}

		public IDesktopArea FindArea(string areaId)
		{
			// An area matches its own id before searching inside, so a split's children are only
			// searched when this id differs.
			if (this.id == areaId)
			{
				return this;
			}
			return contents.FindArea(areaId);
		}

		public void ForEachArea(Action<IDesktopArea> action)
		{
			// The action sees this area before any of its descendants, which gives a pre-order
			// walk.
			action(this);
			contents.ForEachArea(action);
		}

		public void ForEachView(Action<IPresenter> action)
		{
			contents.ForEachView(action);
		}

		public bool RemoveView(IPresenter presenter)
		{
			return Contents.RemoveView(presenter);
		}

		public IDesktopArea FindOwnerAreaForView(IPresenter presenter)
		{
			return contents.FindOwnerAreaForView(presenter);
		}

		/// <summary>
		/// Consumes one leading character and returns the unconsumed rest: 'N' makes this a tab
		/// leaf and takes the next id, while 'V' or 'H' makes a split and recurses. Example: "VNN"
		/// with ids [a, b] gives a vertical split whose first panel gets id a and second id b, and
		/// returns "". The split area itself takes no id.
		/// </summary>
		public string Split(string splitConfiguration, IList<string> containerIds)
		{
			char first;
			string remainingConfiguration;
			if (splitConfiguration.Length > 0)
			{
				first = splitConfiguration[0];
				remainingConfiguration = splitConfiguration.Substring(1);
			}
			else
			{
				// An exhausted string counts as 'N', so panels left over at the end become tabbed
				// leaves.
				first = 'N';
				remainingConfiguration = splitConfiguration;
			}
			if (first == 'N')
			{
				// we're tabbed
				if (!(this.contents is TabbedViewsContainer))
				{
					// Assigning null first disposes the old contents, removing their control
					// before the new container adds its own to the same builder.
					Contents = null;
					Contents = new TabbedViewsContainer(this, containerBuilder);
				}
				// Ids are optional; with none left, the area keeps its current id.
				if (containerIds.Count > 0)
				{
					this.id = containerIds[0];
					containerIds.RemoveAt(0);
				}
				return remainingConfiguration;
			}

			Orientation orientation;

			if (first == 'V')
			{
				orientation = Orientation.Vertical;
			}
			else if (first == 'H')
			{
				orientation = Orientation.Horizontal;
			}
			else 
			{
				throw new ArgumentException("Invalid split configuration character(s)");
			}

			// An existing split of the same orientation is kept and re-split in place, while a tab
			// container or a split of the other orientation is replaced.
			if (!(this.contents is SplitDesktopAreaContents) || ((SplitDesktopAreaContents)this.contents).Orientation != orientation)
			{
				Contents = null;
				this.Contents = new SplitDesktopAreaContents(orientation, containerBuilder);
			}
			return Contents.Split(remainingConfiguration, containerIds);
		}



		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
