/*
 * Base for menu items and menu containers: it holds the display properties both share and reports
 * each change of description, image, enabled state, visibility or text to the parent through
 * NotifyMenuComponentUpdated. Id, group id, parent and tags change without any notification. Once
 * the group id is set to a non-null value, any later assignment throws. The parent can be cleared
 * to null and then set again, but it cannot be replaced directly with another container.
 */
using Wintellect.PowerCollections;

namespace WelraFen
{
	public abstract class MenuComponent : IMenuComponent
	{
		private string description;
		private string groupId;
		private string id;
		private string imageName;
		private bool isEnabled = true;
		private bool isVisible = true;
		private IMenuContainer parent;
		private Set<string> tags = new Set<string>();
		private string text;

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
				OnMenuComponentUpdated();
			}
		}

		public string GroupId
		{
			get
			{
				return groupId;
			}
			set
			{
				// can only be set once
				if (groupId != null)
				{
					throw new System.InvalidOperationException("Group ID can only be set once");
				}

				groupId = value;
			}
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string ImageName
		{
			get
			{
				return imageName;
			}
			set
			{
				imageName = value;
				OnMenuComponentUpdated();
			}
		}

		public bool IsEnabled
		{
			get
			{
				return isEnabled;
			}
			set
			{
				isEnabled = value;
				OnMenuComponentUpdated();
			}
		}

		public bool IsReallyVisible
		{
			get
			{
				// test this component and all parent containers
				for (IMenuComponent m = this; m != null; m = m.Parent)
				{
					if (!m.IsVisible)
					{
						return false;
					}
				}

				return true;
			}
		}

		public bool IsVisible
		{
			get
			{
				return isVisible;
			}
			set
			{
				// Unlike the other notifying setters, this one notifies the parent only when the
				// value actually changes.
				if (isVisible != value)
				{
					isVisible = value;
					OnMenuComponentUpdated();
				}
			}
		}

		public IMenuContainer Parent
		{
			get
			{
				return parent;
			}
			set
			{
				// can only be set once
				if (parent != null && value != null)
				{
					throw new System.InvalidOperationException("Parent can only be set once");
				}

				parent = value;
			}
		}

		public Set<string> Tags
		{
			get
			{
				return tags;
			}
		}

		public abstract IMenuComponent Find(string componentId);

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
				OnMenuComponentUpdated();
			}
		}

		private void OnMenuComponentUpdated()
		{
			if (parent != null)
			{
				parent.NotifyMenuComponentUpdated(this);
			}
		}
	}
}
