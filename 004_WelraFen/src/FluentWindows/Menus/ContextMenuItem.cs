/*
 * Describes one context menu entry: the action id handed to the configuration's callback when it
 * is clicked, a group id whose change between neighbours places a separator, the display text and
 * the enabled state.
 */
namespace WelraFen.FluentWindows.Menus
{
	public class ContextMenuItem
	{
		private string actionId;
		private int groupId;
		private bool isEnabled;
		private string text;

		public ContextMenuItem(string actionId, int groupId, string text, bool isEnabled)
		{
			this.actionId = actionId;
			this.groupId = groupId;
			this.isEnabled = isEnabled;
			this.text = text;
		}

		public string ActionId
		{
			get { return actionId; }
			set { actionId = value; }
		}

		public int GroupId
		{
			get { return groupId; }
			set { groupId = value; }
		}

		public bool IsEnabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}
	}
}
