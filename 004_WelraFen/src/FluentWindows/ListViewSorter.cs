/*
 * Compares two list view rows by the raw value stored for the sorting column, multiplied by the
 * sort direction. The list view builder sets SortingColumn and SortingOrder before each sort.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	internal sealed class ListViewSorter<TElement> : IComparer
	{
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		private readonly ListViewBuilder<TElement> listViewBuilder;

		private int sortingOrder;
		private int sortingColumn = -1;

		public ListViewSorter(ListViewBuilder<TElement> listViewBuilder)
		{
			this.listViewBuilder = listViewBuilder;
		}

		public int SortingColumn
		{
			get { return sortingColumn; }
			set { sortingColumn = value; }
		}

		public int SortingOrder
		{
			get { return sortingOrder; }
			set { sortingOrder = value; }
		}

		public int Compare(object x, object y)
		{
			var item1 = (ListViewItem) x;
			var item2 = (ListViewItem) y;

			object tag1, tag2;

			// Column 0, and the starting value -1, read the Value of the row's pair tag; every
			// other column reads its subitem's Tag.
			if (sortingColumn > 0)
			{
				ListViewItem.ListViewSubItem subItem1 = item1.SubItems[sortingColumn];
				ListViewItem.ListViewSubItem subItem2 = item2.SubItems[sortingColumn];

				tag1 = subItem1.Tag;
				tag2 = subItem2.Tag;
			}
			else
			{
				var pair1 = (KeyValuePair<TElement, object>) item1.Tag;
				tag1 = pair1.Value;

				var pair2 = (KeyValuePair<TElement, object>) item2.Tag;
				tag2 = pair2.Value;
			}

			// Comparer.Default orders the raw values. An order of -1 reverses the result: 3
			// against 5 gives -1, or 1 when reversed.
			return sortingOrder * Comparer.Default.Compare(tag1, tag2);
		}
	}
}
