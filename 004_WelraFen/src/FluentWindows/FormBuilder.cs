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

			// Sending the menu strip to the back makes it dock first, so controls filled in later
			// do not cover it.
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
			var statusStripBuilder = new StatusStripBuilder(statusStrip);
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
