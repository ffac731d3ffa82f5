/*
 * Tests building blocks, each of which adds a control with an optional label to a FormBuilder.
 * Blocks are added, the form is shown, and controls are looked up by id. The file and directory
 * selectors pass the entered path to their callback when the form validates its children.
 * Disposing the builder disposes the controls. The second test covers the multiline label's
 * sizing, visibility, text change and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using WelraFen.FluentWindows.BuildingBlocks;
using Xunit;

namespace Tests.WelraFen
{
    public class BuildingBlockTests
    {
        [Fact]
        public void BlocksDeployTheirControlsAndReportChosenFilesAndDirectories()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            var files = new List<string>();
            var directories = new List<string>();
            ComboBoxBlock combo = builder.Add(new ComboBoxBlock("kind", "Kind:"));
            combo.ComboBox.SetValues("a", "b");
            // A null label leaves the combo box without a sibling Label.
            DropDownListBlock<DayOfWeek> days = builder.Add(new DropDownListBlock<DayOfWeek>("day", null));
            days.DropDownList.SetValues(new[] { "Sunday", "Monday" });
            // The width is 200. The docking applies to the block's container, which is the combo
            // box's parent.
            builder.Add(new FileSelectorBlock("file", "File:", 200, files.Add)).Dock(DockStyle.Bottom);
            builder.Add(new DirectorySelectorBlock("dir", "Folder:", 150, directories.Add));
            form.Show();

            ComboBox kind = builder.GetControl<ComboBox>("kind");
            Assert.Equal("Kind:", kind.Parent.Controls.OfType<Label>().Single().Text);
            Assert.Equal(2, kind.Items.Count);
            Assert.Empty(builder.GetControl<ComboBox>("day").Parent.Controls.OfType<Label>());
            ComboBox file = builder.GetControl<ComboBox>("file");
            Assert.Equal(200, file.Width);
            Assert.Equal(DockStyle.Bottom, file.Parent.Dock);
            Assert.Equal("...", builder.GetControl<Button>("file").Text);
            Assert.Equal(150, builder.GetControl<ComboBox>("dir").Width);
            // Builder ids join the control type name and the id: "ComboBox" + "kind".
            Assert.Same(combo.ComboBox, builder.FindBuilder<ComboBoxBuilder>("ComboBoxkind"));
            Assert.Null(builder.FindBuilder<ComboBoxBuilder>("ComboBoxmissing"));

            // Setting the text alone reports nothing. Each callback gets its path once validation
            // runs.
            file.Text = "/tmp/map.osm";
            builder.GetControl<ComboBox>("dir").Text = "/tmp";
            form.ValidateChildren();
            Assert.Equal(new[] { "/tmp/map.osm" }, files);
            Assert.Equal(new[] { "/tmp" }, directories);

            builder.Dispose();
            Assert.True(kind.IsDisposed);
        }

        [Fact]
        public void MultilineLabelBlockFitsItsTextAndIsShownHiddenChangedAndRemoved()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            // LabelBuilderAction lets the caller set options on the label builder, here a tooltip.
            var label = new MultilineLabelBlock("first\nsecond").LabelBuilderAction(l => l.Tooltip("label"));
            builder.Add(label).Padding(4);
            form.Show();

            Label control = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Label>().Single();
            Assert.Equal("first\nsecond", control.Text);
            Assert.False(control.AutoSize);
            // With AutoSize off, the height is set to fit both lines.
            Assert.Equal(control.PreferredHeight, control.Height);
            Assert.Equal(new Padding(4), control.Parent.Padding);
            Assert.True(label.IsVisible);
            label.Hidden();
            Assert.False(label.IsVisible);
            label.Visible().Text("third");
            Assert.True(label.IsVisible);
            Assert.Equal("third", control.Text);

            // Removing the block takes its panel off the form and disposes the label.
            builder.Remove(label);
            Assert.Empty(form.Controls);
            Assert.True(control.IsDisposed);
            builder.Dispose();
        }
    }
}
