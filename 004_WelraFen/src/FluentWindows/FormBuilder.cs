using System.ComponentModel;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	/// <summary>
	/// Root builder for a form, which also serves as the owner form for dialogs.
	/// </summary>
	public class FormBuilder : ContainerControlBuilder
	{
		private MenuStripBuilder menuStripBuilder;
		private StatusStripBuilder statusStripBuilder;

		public FormBuilder(Form form, string formId) : base(form)
		{
			form.Name = ConstructControlId<Form>(formId);
		}

		protected Form Form
		{
			get { return (Form) Control; }
		}

		public override Form OwnerForm
		{
			get { return Form; }
		}

		public override void AddChildControl(Control controlToAdd)
		{
			base.AddChildControl(controlToAdd);

			// Sending the strips to the back makes them dock first, so controls filled in later
			// do not cover them. The menu strip goes last, so it stays the back-most.
			if (statusStripBuilder != null)
			{
				statusStripBuilder.StatusStrip.SendToBack();
			}
			if (menuStripBuilder != null)
			{
				menuStripBuilder.MenuStrip.SendToBack();
			}
		}

		public override MenuStripBuilder AddMenuStrip()
		{
			menuStripBuilder = base.AddMenuStrip();
			return menuStripBuilder;
		}

		public StatusStripBuilder AddStatusStrip()
		{
			var statusStrip = new StatusStrip();
			statusStripBuilder = new StatusStripBuilder(statusStrip);
			Add(statusStripBuilder);
			return statusStripBuilder;
		}

		public FormBuilder OnClosing(CancelEventHandler handler)
		{
			// Closing is the older cancelable event; handlers may set Cancel to keep the form
			// open.
			Form.Closing += handler.Invoke;
			return this;
		}
	}
}
