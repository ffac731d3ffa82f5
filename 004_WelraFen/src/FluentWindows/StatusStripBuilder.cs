/*
 * Container builder for a status strip that adds named status labels and finds strip items by type
 * and name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WelraFen;

namespace WelraFen.FluentWindows
{
	public class StatusStripBuilder : ContainerControlBuilder
	{
		public StatusStripBuilder(StatusStrip statusStrip)
			: base(statusStrip)
		{
		}

		public StatusStrip StatusStrip
		{
			get { return (StatusStrip)Control; }
		}

		public StatusStripBuilder AddStripLabel(string itemId, ToolStripItemAlignment alignment)
		{
			ToolStripStatusLabel toolStripStatusLabel = new ToolStripStatusLabel();
			toolStripStatusLabel.Name = itemId;
			toolStripStatusLabel.Alignment = alignment;
			StatusStrip.Items.Add(toolStripStatusLabel);
			return this;
		}

		/// <summary>
		/// Scans items in order and returns the first that is a TItem with exactly this name; items
		/// of other types are skipped even when their name matches, and when nothing matches,
		/// KeyNotFoundException is thrown with the id.
		/// </summary>
		public TItem GetItem<TItem>(string itemId) where TItem : ToolStripItem
		{
			foreach (var item in StatusStrip.Items)
			{
				if (item is TItem)
				{
					var toolStripItem = (TItem)item;
					if (toolStripItem.Name == itemId)
					{
						return toolStripItem;
					}
				}
			}

			throw new KeyNotFoundException(itemId);
		}
	}
}
