/*
 * Tests FormBuilder, which adds controls by id through chained builders and supports lookup,
 * dumping and disposal together with the form. The first test checks that the chained settings
 * reach the controls. It also checks the form's accept and cancel buttons, the docking order and
 * the dump. The second test checks lookups that fail, removing a panel and use after disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using Xunit;

namespace Tests.WelraFen
{
    public class FormBuilderTests
    {
        [Fact]
        public void AFormIsBuiltFromControlsAddedByIdAndDisposedWithThem()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            MenuStripBuilder menu = builder.AddMenuStrip();
            // AddStripLabel returns the status strip builder, not the label, so status holds the
            // strip.
            StatusStripBuilder status = builder.AddStatusStrip().AddStripLabel("state", ToolStripItemAlignment.Right);
            PanelBuilder panel = builder.AddPanel(DockStyle.Fill);
            TextBoxBuilder name = panel.AddTextBox("name").Text("Vienna").Width(120).Location(3, 4)
                .Margin(1).Padding(2, 3, 4, 5).Font("Arial", 10).Tooltip("The name").AnchorAllButBottom();
            // SetAsDefault makes the button the form's AcceptButton; SetAsCancelButton below makes
            // its button the CancelButton.
            ButtonBuilder ok = panel.AddDialogButton("ok", "OK", DialogResult.OK).SetAsDefault();
            ButtonBuilder cancel = panel.AddButton("cancel", "Cancel", (s, e) => { }).SetAsCancelButton().Disable();
            form.Show();

            Assert.Same(name.Control, builder.GetControl<TextBox>("name"));
            // Location and width come from the builder; the height stays the text box's own.
            Assert.Equal(new Rectangle(3, 4, 120, name.Control.Height), name.Control.Bounds);
            Assert.Equal(new Padding(1), name.Control.Margin);
            Assert.Equal(new Padding(2, 3, 4, 5), name.Control.Padding);
            Assert.Equal(10f, name.Control.Font.Size);
            Assert.Equal(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, name.Control.Anchor);
            Assert.Same(name, builder.FindBuilder<TextBoxBuilder>("TextBoxname"));
            Assert.Null(builder.FindBuilder<TextBoxBuilder>("TextBoxother"));
            Assert.Same(form, name.OwnerForm);
            Assert.Same(ok.Button, form.AcceptButton);
            Assert.Same(cancel.Button, form.CancelButton);
            Assert.False(cancel.Control.Enabled);
            Assert.Equal(DockStyle.Top, menu.Control.Dock);
            // The menu strip is kept at the back, so it docks first.
            Assert.Same(menu.MenuStrip, form.Controls[form.Controls.Count - 1]);
            // The panel, filled in after both strips, ends above the status strip.
            Assert.Equal(status.Control.Top, panel.Control.Bottom);
            Assert.Equal(ToolStripItemAlignment.Right, status.GetItem<ToolStripStatusLabel>("state").Alignment);

            var dump = new StringWriter();
            builder.Dump(dump, 0);
            // Dump writes one line per control, indented with a tab per depth, with the builder id
            // in parentheses, such as "Formmain" for the form.
            Assert.Equal(string.Join(Environment.NewLine, "Form (Formmain)", "\tMenuStrip ()", "\tStatusStrip ()",
                "\tPanel ()", "\t\tTextBox (TextBoxname)", "\t\tButton (Buttonok)", "\t\tButton (Buttoncancel)", ""), dump.ToString());

            builder.Dispose();
            Assert.True(form.IsDisposed);
            Assert.True(name.Control.IsDisposed);
        }

        [Fact]
        public void UnknownAndDuplicateIdsAndMissingStripItemsAreRefused()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            StatusStripBuilder status = builder.AddStatusStrip().AddStripLabel("state", ToolStripItemAlignment.Left);
            // Two text boxes share the id name, each in a different panel.
            builder.AddPanel(DockStyle.Left).AddTextBox("name");
            PanelBuilder second = builder.AddPanel(DockStyle.Right);
            TextBoxBuilder copy = second.AddTextBox("name");

            Assert.Throws<KeyNotFoundException>(() => builder.GetControl<TextBox>("missing"));
            // A duplicate id makes the lookup throw instead of picking one of the controls.
            Assert.Throws<ArgumentException>(() => builder.GetControl<TextBox>("name"));
            Assert.Throws<KeyNotFoundException>(() => status.GetItem<ToolStripStatusLabel>("missing"));
            Assert.Throws<KeyNotFoundException>(() => status.GetItem<ToolStripButton>("state"));

            // Removing the second panel detaches it and leaves a single name text box.
            builder.Remove(second);
            Assert.Null(second.Control.Parent);
            Assert.Same(builder.GetControl<TextBox>("name"), builder.FindBuilder<TextBoxBuilder>("TextBoxname").Control);
            Assert.NotSame(copy.Control, builder.GetControl<TextBox>("name"));
            builder.Dispose();
            // A disposed builder refuses new controls.
            Assert.Throws<ObjectDisposedException>(() => builder.AddChildControl(new Label()));
        }
    }
}
