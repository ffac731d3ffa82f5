/*
 * Configures a ListView as a fill-docked table with full-row selection. Columns are declared
 * first; then each AddItem call formats its values into one row and tags it with the caller's
 * element. Column clicks sort through a ListViewSorter that reads the raw values kept in the tags,
 * so order follows the values rather than the shown text. A right click on an item asks the
 * configured callback for a menu built from the selected elements and shows it in the list's own
 * context strip. A double click hands the item's element to another callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using WelraFen.FluentWindows.Menus;

namespace WelraFen.FluentWindows
{
	public class ListViewBuilder<TElement> : ControlBuilder<ListViewBuilder<TElement>>
	{
		/// <summary>
		/// One entry per declared column, in declaration order. AddItem indexes this list by value
		/// position, so a row must not have more values than there are columns.
		/// </summary>
		private readonly List<ListViewColumn> columns = new List<ListViewColumn>();
		private ContextMenuBuilder contextMenuBuilder;
		private Func<IEnumerable<TElement>, ContextMenuConfiguration> itemContextMenuConfigurator;
		private Action<object> itemDoubleClickedAction;

		private ListViewSorter<TElement> sorter;

		public ListViewBuilder(ListView listView)
			: base(listView)
		{
			// The sorter starts with no sorting column (-1), and the first column click then sets
			// an ascending order.
			sorter = new ListViewSorter<TElement>(this);

			Dock(DockStyle.Fill);
			ListView.FullRowSelect = true;

			OnColumnClick(OnColumnClickSort);
			ListView.MouseClick += OnListViewMouseClick;

			// One strip is created here and reused; each right click clears it and refills it.
			ListView.ContextMenuStrip = new ContextMenuStrip();
		}

		/// <summary>
		/// Builds a new list on each read, in the ListView's selection order, taking the element
		/// from the pair stored in each row's Tag.
		/// </summary>
		public IList<TElement> SelectedElements
		{
			get
			{
				var result = new List<TElement>();
				foreach (ListViewItem item in ListView.SelectedItems)
				{
					var pair = (KeyValuePair<TElement, object>) item.Tag;
					result.Add(pair.Key);
				}
				return result;
			}
		}

		protected ListView ListView
		{
			get { return (ListView) Control; }
		}

		public ListViewBuilder<TElement> AddColumn<T>(string headerText, HorizontalAlignment alignment,
													  Func<object, string> formatFunc)
		{
			var column = new ColumnHeader();
			column.Text = headerText;
			column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			column.TextAlign = alignment;
			ListView.Columns.Add(column);

			var listViewColumn = new ListViewColumn
			                     	{
			                     		Alignment = alignment,
			                     		ValueType = typeof (T),
			                     		HeaderText = headerText,
			                     		FormatFunc = formatFunc
			                     	};

			columns.Add(listViewColumn);

			return this;

		}

		/// <summary>
		/// Int, double, DateTime and TimeSpan columns are right-aligned. Every other type is
		/// left-aligned. Neither gets a formatter, so values are shown with ToString.
		/// </summary>
		public ListViewBuilder<TElement> AddColumn<T>(string headerText)
		{
			var alignment = HorizontalAlignment.Left;
			if (typeof(T) == typeof(int) || typeof(T) == typeof(double) || typeof(T) == typeof(DateTime) || typeof(T) == typeof(TimeSpan))
			{
				alignment = HorizontalAlignment.Right;
			}

			return AddColumn<T>(headerText, alignment, null);
		}

		public ListViewBuilder<TElement> AddItem(TElement tag, params object[] values)
		{
			var item = new ListViewItem();

			for (int i = 0; i < values.Length; i++)
			{
				string text;
				if (columns[i].FormatFunc != null)
				{
					text = columns[i].FormatFunc(values[i]);
				}
				else
				{
					text = values[i] != null ? values[i].ToString() : string.Empty;
				}

				// Right-aligned texts shorter than 10 characters are padded with leading spaces:
				// "42" becomes eight spaces followed by "42". Together with the fixed-width font
				// set below, this lines up the characters at the right edge.
				if (columns[i].Alignment == HorizontalAlignment.Right && text.Length < 10)
				{
					text = new string(' ', 10 - text.Length) + text;
				}

				if (i > 0)
				{
					// Each subitem keeps its raw value in Tag, which the sorter compares instead
					// of the formatted text.
					var subitem = new ListViewItem.ListViewSubItem(item, text);
					subitem.Tag = values[i];
					item.SubItems.Add(subitem);
				}
				else
				{
					// The row Tag pairs the element with the first column's raw value.
					// SelectedElements, GetItemAssociatedObject and the sorter all cast it back to
					// this pair type.
					item.Tag = new KeyValuePair<TElement, object>(tag, values[i]);
					item.Text = text;
				}
			}
			item.Font = new Font("Courier New", 8);
			item.UseItemStyleForSubItems = true;

			ListView.Items.Add(item);

			return this;
		}

		public ListViewBuilder<TElement> AutoResizeColumns()
		{
			ListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			return this;
		}

		public ListViewBuilder<TElement> ItemContextMenuConfigurator(Func<IEnumerable<TElement>, ContextMenuConfiguration> configurator)
		{
			itemContextMenuConfigurator = configurator;
			return this;
		}

		public ListViewBuilder<TElement> OnColumnClick(ColumnClickEventHandler handler)
		{
			ListView.ColumnClick += handler.Invoke;
			return this;
		}

		public ListViewBuilder<TElement> OnItemDoubleClick(Action<object> itemDoubleClickedAction)
		{
			this.itemDoubleClickedAction = itemDoubleClickedAction;
			ListView.MouseDoubleClick += OnMouseDoubleClick;
			return this;
		}

		public ListViewBuilder<TElement> OnItemSelectionChanged(ListViewItemSelectionChangedEventHandler handler)
		{
			ListView.ItemSelectionChanged += handler.Invoke;
			return this;
		}

		protected object GetItemAssociatedObject(ListViewItem item)
		{
			var pair = (KeyValuePair<TElement, object>) item.Tag;
			return pair.Key;
		}

		/// <summary>
		/// Clicking the current sort column flips the order between 1 and -1; clicking another
		/// column sorts it ascending. Starting with column -1, clicking column 2 gives order 1, and
		/// clicking it again gives -1.
		/// </summary>
		private void OnColumnClickSort(object sender, ColumnClickEventArgs e)
		{
			int column = e.Column;
			if (column == sorter.SortingColumn)
			{
				sorter.SortingOrder = -sorter.SortingOrder;
			}
			else
			{
				sorter.SortingColumn = column;
				sorter.SortingOrder = 1;
			}

			ListView.ListViewItemSorter = sorter;
			ListView.Sort();
		}

		private void OnListViewMouseClick(object sender, MouseEventArgs e)
		{
			var hitTestInfo = ListView.HitTest(e.X, e.Y);
			// Only a click that has the right button flag and lands on an item opens a menu;
			// clicks on empty space do nothing.
			if (hitTestInfo.Item != null && (e.Button & MouseButtons.Right) != 0)
			{
				ConstructAndShowContextMenuIfNecessary(e, hitTestInfo);
			}
		}

		private void OnMouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListViewHitTestInfo hitTestInfo = ListView.HitTest(e.X, e.Y);
			if (hitTestInfo.Item != null)
			{
				// The selection is narrowed to the double-clicked item before the callback
				// receives its element.
				ListView.SelectedItems.Clear();
				hitTestInfo.Item.Selected = true;
				itemDoubleClickedAction(GetItemAssociatedObject(hitTestInfo.Item));
			}
		}

		private void ConstructAndShowContextMenuIfNecessary(MouseEventArgs e, ListViewHitTestInfo hitTestInfo)
		{
			if (itemContextMenuConfigurator != null)
			{
				// Selecting the clicked item does not clear other selected items, so a right click
				// on an unselected row adds it to the elements passed to the configurator.
				hitTestInfo.Item.Selected = true;

				var selectedElements = SelectedElements;
				ContextMenuConfiguration contextMenuConfiguration = itemContextMenuConfigurator.Invoke(selectedElements);
				// A configuration without items shows no menu.
				if (contextMenuConfiguration.MenuItems.Count > 0)
				{
					ShowContextMenu(contextMenuConfiguration, e.Location);
				}
			}
		}

		private void ShowContextMenu(ContextMenuConfiguration configuration, Point position)
		{
			if (contextMenuBuilder == null)
			{
				contextMenuBuilder = new ContextMenuBuilder();
			}
			// Build clears and refills the shared strip and points the context menu builder's
			// click routing at this configuration.
			contextMenuBuilder.Build(ListView.ContextMenuStrip, configuration);
			
			ListView.ContextMenuStrip.Show(ListView, position);
		}
	}
}
