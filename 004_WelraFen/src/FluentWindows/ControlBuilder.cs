/*
 * Wraps one Windows Forms control. Each modifier sets a property of the control and returns this,
 * cast to TBuilder, so calls chain. Deploy records the parent container and adds the control to
 * it, and Undeploy takes it out. Once a parent is set, DebugMode and OwnerForm are read from it.
 * Dispose frees the tooltip and the control at most once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	/// <summary>
	/// Base of every builder: wraps one control, deploys it into a parent container and changes it
	/// through fluent modifiers that return the builder.
	/// </summary>
	public abstract class ControlBuilder<TBuilder> : IFluentControlBuilder<TBuilder>
		where TBuilder : ControlBuilder<TBuilder>
	{
		private readonly Control control;
		/// <summary>
		/// Used only while no parent is set; see DebugMode.
		/// </summary>
		private bool debugMode;
		/// <summary>
		/// Makes Dispose(bool) do its work at most once.
		/// </summary>
		private bool disposed;
		private IBuilder parent;
		/// <summary>
		/// Created by the first Tooltip call and reused by later ones.
		/// </summary>
		private ToolTip toolTip;

		protected ControlBuilder(Control control)
		{
			this.control = control;
		}

		public Control Control
		{
			get { return control; }
		}

		/// <summary>
		/// Once a parent is set, the parent's setting is used.
		/// </summary>
		public bool DebugMode
		{
			// A value set here is ignored while a parent is set.
			get { return parent != null ? parent.DebugMode : debugMode; }
			set { debugMode = value; }
		}

		/// <summary>
		/// The control's name.
		/// </summary>
		public string Id
		{
			get { return control.Name; }
		}

		public virtual Form OwnerForm
		{
			// Needs a parent: before Deploy, parent is null and this throws NullReferenceException
			// unless a subclass overrides it.
			get { return parent.OwnerForm; }
		}

		public IBuilder Parent
		{
			get { return parent; }
			protected set { parent = value; }
		}

		/// <summary>
		/// The control's Tag.
		/// </summary>
		public object Tag
		{
			get { return control.Tag; }
			set { control.Tag = value; }
		}

		public TBuilder Anchor(AnchorStyles anchorStyles)
		{
			control.Anchor = anchorStyles;
			// The cast holds when the subclass names itself as TBuilder, as in class XBuilder :
			// ControlBuilder<XBuilder>; otherwise it throws InvalidCastException. Every modifier
			// below returns in the same way.
			return (TBuilder)this;
		}

		public TBuilder AnchorAll()
		{
			return Anchor(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		}

		public TBuilder AnchorAllButBottom()
		{
			// Leaves out Bottom, so the control stretches with the parent's width but keeps its
			// height.
			return Anchor(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		}

		public TBuilder AutoSize(bool value)
		{
			control.AutoSize = value;
			return (TBuilder)this;
		}

		public virtual void Deploy(IContainerControlBuilder parent)
		{
			// Parent is set first, so DebugMode and OwnerForm are read through the container from
			// here on.
			Parent = parent;
			parent.AddChildControl(control);
		}

		public TBuilder Disable()
		{
			control.Enabled = false;
			return (TBuilder)this;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public TBuilder Dock(DockStyle dockStyle)
		{
			control.Dock = dockStyle;
			return (TBuilder)this;
		}

		/// <summary>
		/// Writes the line "TypeName (Name)", indented by one tab per depth level.
		/// </summary>
		public virtual void Dump(TextWriter writer, int depth)
		{
			writer.Write(new string('\t', depth));
			// For example, a Button named okButton at depth 2 is written as two tabs, then "Button
			// (okButton)".
			writer.WriteLine("{0} ({1})", control.GetType().Name, control.Name);
		}

		public virtual TFound FindBuilder<TFound>(string id) where TFound : class, IBuilder
		{
			// Compares only the control's Name. A match returns this builder, but throws
			// InvalidCastException if the builder isn't a TFound; no match returns null.
			return Id == id ? (TFound)(IBuilder)this : null;
		}

		public TBuilder Font(string familyName, float fontSize)
		{
			// The float is the size in points, the unit this Font constructor uses.
			control.Font = new Font(familyName, fontSize);
			return (TBuilder)this;
		}

		public TBuilder Hidden()
		{
			control.Visible = false;
			return (TBuilder)this;
		}

		public TBuilder Location(int x, int y)
		{
			control.Location = new Point(x, y);
			return (TBuilder)this;
		}

		public TBuilder Margin(int all)
		{
			// For example, Margin(5) sets 5 pixels on each of the four sides.
			control.Margin = new Padding(all);
			return (TBuilder)this;
		}

		public TBuilder Margin(int left, int top, int right, int bottom)
		{
			control.Margin = new Padding(left, top, right, bottom);
			return (TBuilder)this;
		}

		public TBuilder OnLeave(EventHandler handler)
		{
			control.Leave += handler;
			return (TBuilder)this;
		}

		public TBuilder OnValidated(EventHandler handler)
		{
			control.Validated += handler;
			return (TBuilder)this;
		}

		public TBuilder OnValidating(CancelEventHandler handler)
		{
			control.Validating += handler;
			return (TBuilder)this;
		}

		public TBuilder Padding(int all)
		{
			control.Padding = new Padding(all);
			return (TBuilder)this;
		}

		public TBuilder Padding(int left, int top, int right, int bottom)
		{
			control.Padding = new Padding(left, top, right, bottom);
			return (TBuilder)this;
		}

		public TBuilder Size(int width, int height)
		{
			control.Size = new Size(width, height);
			return (TBuilder)this;
		}

		public TBuilder Text(string value)
		{
			control.Text = value;
			return (TBuilder)this;
		}

		public TBuilder Tooltip(string value)
		{
			if (toolTip == null)
			{
				toolTip = new ToolTip();
			}
			// Calling again replaces this control's text in the same ToolTip.
			toolTip.SetToolTip(control, value);
			return (TBuilder)this;
		}

		public virtual void Undeploy(IContainerControlBuilder parent)
		{
			// Parent stays as it was, so DebugMode and OwnerForm are still read through the old
			// container.
			parent.RemoveChildControl(control);
		}

		public TBuilder Visible()
		{
			control.Visible = true;
			return (TBuilder)this;
		}

		public TBuilder Width(int value)
		{
			control.Width = value;
			return (TBuilder)this;
		}

		/// <summary>
		/// Throws when the control has been disposed.
		/// </summary>
		protected void AssertControlExists()
		{
			// Checks the wrapped control, not this builder's disposed flag.
			if (control.IsDisposed)
			{
				throw new ObjectDisposedException(control.Name, "The control no longer exists.");
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Frees the tooltip and the control only when called through Dispose().
					DisposeOfNativeResources();
				}
				disposed = true;
			}
		}

		protected virtual void DisposeOfNativeResources()
		{
			if (toolTip != null)
			{
				toolTip.Dispose();
			}
			// Disposing a Windows Forms control also removes it from its parent's Controls.
			control.Dispose();
		}
	}
}
