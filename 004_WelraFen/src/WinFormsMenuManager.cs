/*
 * Mirrors a menu model rooted in an IMenuRoot into a WinForms ToolStrip and keeps the two in step
 * through the root's added, removed and updated events. Each menu item's Tag holds its
 * IMenuComponent, each separator's Tag holds the GroupId of the group it closes, and the strip's
 * Tag holds the root. Recursive searches over these tags find items and drop-down collections.
 * Neighbouring items of different groups are split by a separator, and UpdateItemsVisibility
 * checks that layout and hides a separator whose group has no visible item. The handlers use the
 * strip, so AssignToolStrip must be called before the root raises events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace WelraFen {
	public class WinFormsMenuManager : IDisposable {
		static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(WinFormsMenuManager));
		private bool disposed;
		private readonly IMenuRoot menuRoot;
		private ToolStrip toolStrip;

		public WinFormsMenuManager(IMenuRoot menuRoot) {
			this.menuRoot = menuRoot;
			menuRoot.MenuComponentAdded += OnMenuComponentAdded;
			menuRoot.MenuComponentRemoved += OnMenuComponentRemoved;
			menuRoot.MenuComponentUpdated += OnMenuComponentUpdated;
		}

		/// <summary>
		/// Tagging the strip with the root lets FindItemCollectionForContainer map the root to the
		/// top-level items; existing children are then replayed through the added handler, which
		/// recurses into containers.
		/// </summary>
		public void AssignToolStrip(ToolStrip toolStrip) {
			this.toolStrip = toolStrip;
			toolStrip.Tag = menuRoot;
			AddAllMenuComponents(menuRoot);
		}

		private void AddAllMenuComponents(IMenuRoot menuRoot) {
			foreach (IMenuComponent component in menuRoot.Children) {
				this.OnMenuComponentAdded(null, new MenuComponentEventArgs(component, menuRoot));
			}
		}

		private void AddChildComponentsIfContainer(object sender, MenuComponentEventArgs e) {
			if (e.MenuComponent is IMenuContainer) {
				foreach (IMenuComponent childComponent in ((IMenuContainer) e.MenuComponent).Children) {
					// Each child's parent is the container just inserted, so its collection
					// resolves to that new item's drop-down.
					this.OnMenuComponentAdded(sender, new MenuComponentEventArgs(childComponent, childComponent.Parent));
				}
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private static void AddSeparatorAfterIfNecessary(int indexOfMenuItem, ToolStripItemCollection itemCollection) {
			if (indexOfMenuItem + 1 < itemCollection.Count) {
				IMenuComponent addedComponent = (IMenuComponent) itemCollection[indexOfMenuItem].Tag;
				ToolStripItem nextItem = itemCollection[indexOfMenuItem + 1];
				if (nextItem is ToolStripMenuItem) {
					IMenuComponent nextComponent = (IMenuComponent) nextItem.Tag;
					if (addedComponent.GroupId != nextComponent.GroupId) {
						InsertSeparator(addedComponent, itemCollection, indexOfMenuItem + 1);
					}
				}
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		private static ToolStripMenuItem CreateMenuItemFromMenuComponent(IMenuComponent menuComponent) {
			return new ToolStripMenuItem {
				Text = menuComponent.Text,
				ToolTipText = menuComponent.Description,
				Tag = menuComponent,
				Enabled = menuComponent.IsEnabled,
				Available = menuComponent.IsReallyVisible
			};
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		private static void DisposeOfMenuBranch(ToolStripItem item) {
			if (item is ToolStripMenuItem) {
				ToolStripMenuItem itemMenu = (ToolStripMenuItem) item;
				while (itemMenu.DropDownItems.Count > 0) {
					ToolStripItem dropDownItem = itemMenu.DropDownItems[0];
					DisposeOfMenuBranch(dropDownItem);
				}
			}
			item.Dispose();
		}

		private static void DisposeOfSeparator(ToolStripSeparator separator, ToolStripItemCollection itemCollection) {
			itemCollection.Remove(separator);
			separator.Dispose();
		}

		public string DumpToolStrip() {
			var dumpText = new StringBuilder();
			DumpToolStripItems(toolStrip.Items, dumpText, 0);
			return dumpText.ToString();
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		private static void DumpToolStripItems(ToolStripItemCollection items, StringBuilder dumpText, int depth) {
			foreach (ToolStripItem item in items) {
				if (item is ToolStripMenuItem) {
					ToolStripMenuItem menuItem = (ToolStripMenuItem) item;
					dumpText.AppendFormat("{0}{1}(available={2})", new string('\t', depth), menuItem.Text, menuItem.Available);
					dumpText.AppendLine();
					DumpToolStripItems(menuItem.DropDownItems, dumpText, depth + 1);
				}
				else {
					dumpText.AppendFormat("{0}----(available={1})", new string('\t', depth), item.Available);
					dumpText.AppendLine();
				}
				dumpText.AppendLine();
			}
		}

		/// <summary>
		/// Returns the sibling just before the component in its parent's Children, or null when it
		/// is first; for [A, B, C], C gives B and A gives null.
		/// </summary>
		private static IMenuComponent FindComponentBefore(IMenuComponent componentToFind) {
			IMenuComponent foundComponent = null;
			foreach (IMenuComponent siblingComponent in componentToFind.Parent.Children) {
				if (siblingComponent == componentToFind) {
					break;
				}
				foundComponent = siblingComponent;
			}
			return foundComponent;
		}

		private ToolStripMenuItem FindCorrespondingItem(IMenuComponent component) {
			return FindCorrespondingItem(component, this.toolStrip.Items);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		private static ToolStripMenuItem FindCorrespondingItem(IMenuComponent component, ToolStripItemCollection itemCollection) {
			foreach (ToolStripItem item in itemCollection) {
				if (item is ToolStripMenuItem) {
					ToolStripMenuItem menuItem = (ToolStripMenuItem) item;
					if (menuItem.Tag == component) {
						return menuItem;
					}
					ToolStripMenuItem correspondingMenuItem = FindCorrespondingItem(component, menuItem.DropDownItems);
					if (correspondingMenuItem != null) {
						return correspondingMenuItem;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The root maps to the strip's own items, and any other container maps to the drop-down of
		/// its item.
		/// </summary>
		private ToolStripItemCollection FindItemCollectionForContainer(IMenuContainer container) {
			if (this.toolStrip.Tag == container) {
				return this.toolStrip.Items;
			}
			return FindItemCollectionForContainer(container, this.toolStrip.Items);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		private static ToolStripItemCollection FindItemCollectionForContainer(IMenuContainer container, ToolStripItemCollection itemCollection) {
			foreach (ToolStripItem item in itemCollection) {
				if (item is ToolStripMenuItem) {
					ToolStripMenuItem menuItem = (ToolStripMenuItem) item;
					if (menuItem.Tag == container) {
						return menuItem.DropDownItems;
					}
					ToolStripItemCollection subCollection = FindItemCollectionForContainer(container, menuItem.DropDownItems);
					if (subCollection != null) {
						return subCollection;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The previous sibling's item must already exist here, otherwise ArgumentException is
		/// thrown.
		/// </summary>
		private static void InsertMenuItemAfter(IMenuComponent componentBefore, IMenuComponent componentToAdd, ToolStripItemCollection itemCollection) {
			for (int i = 0; i < itemCollection.Count; i++) {
				ToolStripItem item = itemCollection[i];
				if (item.Tag == componentBefore) {
					int newIndex = i + 1;
					// A group boundary gets a separator tagged with the earlier group, unless the
					// group already ends in one. For example, adding B1 after A1 in [A1] gives
					// [A1, sep(A), B1].
					if (componentBefore.GroupId != componentToAdd.GroupId) {
						// An existing separator at the boundary is reused by stepping past it, so
						// adding B0 after A1 in [A1, sep(A), B1] gives [A1, sep(A), B0, B1].
						if (newIndex < itemCollection.Count && itemCollection[newIndex] is ToolStripSeparator) {
							newIndex++;
						}
						else {
							InsertSeparator(componentBefore, itemCollection, newIndex++);
						}
					}
					ToolStripMenuItem menuItem = CreateMenuItemFromMenuComponent(componentToAdd);
					itemCollection.Insert(newIndex, menuItem);
					// Covers a new item of another group placed just before a different group's
					// item, which needs a separator after it too.
					AddSeparatorAfterIfNecessary(newIndex, itemCollection);
					return;
				}
			}
			throw new ArgumentException("Could not find componentBefore in itemCollection");
		}

		/// <summary>
		/// The separator is tagged with the group it closes, which the removal and visibility
		/// checks compare against.
		/// </summary>
		private static int InsertSeparator(IMenuComponent componentBefore, ToolStripItemCollection itemCollection, int indexOfNewItem) {
			var separator = new ToolStripSeparator();
			separator.Tag = componentBefore.GroupId;
			itemCollection.Insert(indexOfNewItem++, separator);
			return indexOfNewItem;
		}

		private static void InsertMenuItemAtBeginning(IMenuComponent component, ToolStripItemCollection itemCollection) {
			ToolStripMenuItem menuItem = CreateMenuItemFromMenuComponent(component);
			itemCollection.Insert(0, menuItem);
			AddSeparatorAfterIfNecessary(0, itemCollection);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		private static void RemoveGroupSeparatorIfNoLongerNeeded(string groupId, ToolStripItemCollection itemCollection) {
			bool foundItemFromGroup = false;
			ToolStripSeparator separator = null;
			foreach (ToolStripItem item in itemCollection) {
				if (item is ToolStripMenuItem) {
					IMenuComponent itemComponent = (IMenuComponent) item.Tag;
					if (itemComponent.GroupId == groupId) {
						foundItemFromGroup = true;
					}
				}
				else if (item is ToolStripSeparator) {
					var itemGroupId = (string) item.Tag;
					if (itemGroupId == groupId) {
						separator = (ToolStripSeparator) item;
					}
				}
			}
			if ((!foundItemFromGroup) && (separator != null)) {
				DisposeOfSeparator(separator, itemCollection);
			}
		}

		/// <summary>
		/// Removing the last group leaves its predecessor's separator at the end, so [A1, sep(A),
		/// B1] minus B1 becomes [A1].
		/// </summary>
		private static void RemoveLastSeparatorIfNoLongerNeeded(ToolStripItemCollection collection) {
			if ((collection.Count > 0) && (collection[collection.Count - 1] is ToolStripSeparator)) {
				DisposeOfSeparator((ToolStripSeparator) collection[collection.Count - 1], collection);
			}
		}

		private void OnMenuComponentAdded(object sender, MenuComponentEventArgs e) {
			// The parent's collection must exist, which holds because a container's item is
			// created before its children are replayed.
			ToolStripItemCollection collection = this.FindItemCollectionForContainer(e.Parent);
			IMenuComponent previousComponent = FindComponentBefore(e.MenuComponent);
			if (previousComponent == null) {
				InsertMenuItemAtBeginning(e.MenuComponent, collection);
			}
			else {
				InsertMenuItemAfter(previousComponent, e.MenuComponent, collection);
			}
			// Validates the layout and sets separator availability before the children are added
			// into the new item's drop-down.
			UpdateItemsVisibility(collection);
			AddChildComponentsIfContainer(sender, e);
		}

		private void OnMenuComponentRemoved(object sender, MenuComponentEventArgs e) {
			ToolStripItemCollection itemCollection = this.FindItemCollectionForContainer(e.Parent);
			// Searched across the whole strip rather than only within itemCollection.
			ToolStripMenuItem item = this.FindCorrespondingItem(e.MenuComponent);
			itemCollection.Remove(item);
			DisposeOfMenuBranch(item);
			// Order matters: the emptied group's separator goes first, then any separator left
			// trailing, and only then is the layout checked.
			RemoveGroupSeparatorIfNoLongerNeeded(e.MenuComponent.GroupId, itemCollection);
			RemoveLastSeparatorIfNoLongerNeeded(itemCollection);
			UpdateItemsVisibility(itemCollection);
		}

		private void OnMenuComponentUpdated(object sender, MenuComponentEventArgs e) {
			UpdateMenuItem(e.MenuComponent, e.Parent);
		}

		/// <summary>
		/// Walks the collection tracking the current group since the last separator. Each menu item
		/// must match IsReallyVisible and stay in that group. Each separator must close a non-empty
		/// group with its own tag, and is available only if that group has a visible item. For
		/// example, [A1 hidden, sep(A), B1] hides sep(A). Two adjacent separators, or any other
		/// item type, throw.
		/// </summary>
		private void UpdateItemsVisibility(ToolStripItemCollection itemCollection) {
			string groupId = null;
			bool isAtLeastOneVisible = false;
			for (int i = 0; i < itemCollection.Count; i++) {
				ToolStripItem item = itemCollection[i];
				if (item is ToolStripMenuItem) {
					IMenuComponent component = (IMenuComponent) item.Tag;
					if (item.Available != component.IsReallyVisible) {
						if (log.IsDebugEnabled) {
							log.Debug(this.DumpToolStrip());
						}
						throw new InvalidOperationException("Menu item visibility was not set properly");
					}
					if ((groupId != null) && (component.GroupId != groupId)) {
						throw new InvalidOperationException("A separator is missing");
					}
					if (groupId == null) {
						groupId = component.GroupId;
					}
					if (item.Available) {
						isAtLeastOneVisible = true;
					}
				}
				else if (item is ToolStripSeparator) {
					if (groupId == null) {
						throw new InvalidOperationException("Separator is at the wrong place");
					}
					var itemGroupId = (string) item.Tag;
					if (itemGroupId != groupId) {
						throw new InvalidOperationException("Separator's group is wrong");
					}
					item.Available = isAtLeastOneVisible;
					groupId = null;
					isAtLeastOneVisible = false;
				}
				else {
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Text, tooltip and enabled state are refreshed on every update.
		/// </summary>
		private void UpdateMenuItem(IMenuComponent component, IMenuContainer parent) {
			ToolStripMenuItem item = this.FindCorrespondingItem(component);
			item.Text = component.Text;
			item.ToolTipText = component.Description;
			item.Enabled = component.IsEnabled;
			// Separators are recomputed only when visibility changes, because their availability
			// depends on nothing else. The items below follow, as their IsReallyVisible changes too.
			if (component.IsReallyVisible != item.Available) {
				item.Available = component.IsReallyVisible;
				this.UpdateItemsVisibility(this.FindItemCollectionForContainer(parent));
				this.UpdateBranchVisibility(item);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		private void UpdateBranchVisibility(ToolStripMenuItem item) {
			foreach (ToolStripItem childItem in item.DropDownItems) {
				if (childItem is ToolStripMenuItem) {
					childItem.Available = ((IMenuComponent) childItem.Tag).IsReallyVisible;
					this.UpdateBranchVisibility((ToolStripMenuItem) childItem);
				}
			}
			this.UpdateItemsVisibility(item.DropDownItems);
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the event handlers are detached; the strip and its items are left to their owner.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					this.menuRoot.MenuComponentAdded -= OnMenuComponentAdded;
					this.menuRoot.MenuComponentRemoved -= OnMenuComponentRemoved;
					this.menuRoot.MenuComponentUpdated -= OnMenuComponentUpdated;
				}
				this.disposed = true;
			}
		}

	}

}
