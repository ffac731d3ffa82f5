/*
 * Tests DesktopArea, which splits a form into areas and hosts views as tab pages. CityView builds
 * a label from its presenter's title. CityPresenter keeps the builder it was handed and logs
 * shown, hidden and disposed events. The main test splits the form, adds three views and switches
 * focus. It then finds views and areas, removes one view and disposes the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Valtenor.Common.Library;
using WelraFen;
using WelraFen.FluentWindows;
using Xunit;

namespace Tests.WelraFen
{
    public class DesktopAreaTests
    {
        /// <summary>
        /// A view of the caller's: a label showing its presenter's title.
        /// </summary>
        private class CityView : DesktopViewBase<CityView, CityPresenter>, IDesktopView
        {
            /// <summary>
            /// The builder is cast to ContainerControlBuilder, so Build works with a tab page
            /// builder or a form builder. A presenter must already be assigned, since the title is
            /// read through it.
            /// </summary>
            public override void Build(object viewBuilder)
            {
                ((ContainerControlBuilder)viewBuilder).AddLabel(Presenter.ViewTitle);
            }
        }

        private class CityPresenter : IPresenter, IGenericPresenter<CityView>
        {
            private readonly CityView view = new CityView();
            public readonly List<string> Events = new List<string>();

            public CityPresenter(string title)
            {
                ViewTitle = title;
                // Links the view to this presenter before any Build call reads the title.
                view.AssignPresenter(this);
            }

            public string ViewTitle { get; private set; }
            public object ViewBuilder { get; private set; }
            public void BuildView(object viewBuilder) { ViewBuilder = viewBuilder; view.Build(viewBuilder); }
            public void OnViewShown() { Events.Add("shown"); }
            public void OnViewHidden() { Events.Add("hidden"); }
            public void Dispose() { view.Dispose(); Events.Add("disposed"); }
        }

        [Fact]
        public void ViewsAreAddedFocusedFoundAndRemovedInSplitAreas()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            var desktop = new DesktopArea(builder);
            // V and H split an area in two, and N marks a leaf. The leaves take the ids in order.
            // An empty string means the split succeeded.
            Assert.Equal("", desktop.Split("VNHNN", new List<string> { "left", "top", "bottom" }));
            form.Show();
            var ids = new List<string>();
            desktop.ForEachArea(area => ids.Add(area.Id));
            // Areas are visited in pre-order: the V root, left, the H node, top, then bottom. The
            // split nodes have null ids.
            Assert.Equal(new[] { null, "left", null, "top", "bottom" }, ids);

            var vienna = new CityPresenter("Vienna");
            var graz = new CityPresenter("Graz");
            var linz = new CityPresenter("Linz");
            // Views added without an area go to left, each into its own tab page.
            Assert.True(desktop.AddView(vienna));
            Assert.True(desktop.AddView(graz));
            Assert.True(desktop.FindArea("bottom").AddView(linz));

            Assert.IsType<TabPageBuilder>(vienna.ViewBuilder);
            Assert.Equal("Vienna", ((TabPageBuilder)vienna.ViewBuilder).TabPage.Text);
            Assert.Equal("Vienna", ((TabPageBuilder)vienna.ViewBuilder).Control.Controls[0].Text);
            // Adding graz hid vienna's page and showed graz's.
            Assert.Equal("hidden", vienna.Events.Last());
            Assert.Equal("shown", graz.Events.Last());
            Assert.True(desktop.FocusOnView(vienna));
            Assert.Equal("shown", vienna.Events.Last());
            Assert.Equal("hidden", graz.Events.Last());
            Assert.Same(desktop.FindArea("left"), desktop.FindOwnerAreaForView(graz));
            Assert.Same(desktop.FindArea("bottom"), desktop.FindOwnerAreaForView(linz));
            var views = new List<IPresenter>();
            desktop.ForEachView(views.Add);
            Assert.Equal(new IPresenter[] { vienna, graz, linz }, views);

            // A presenter already on the desktop is refused.
            Assert.Throws<InvalidOperationException>(() => desktop.AddView(vienna));
            Assert.True(desktop.RemoveView(graz));
            Assert.False(desktop.ContainsView(graz));
            // Removing the same presenter again returns false.
            Assert.False(desktop.RemoveView(graz));
            Assert.Null(desktop.FindArea("nowhere"));

            // Disposing the desktop disposes the presenters still on it, but not the removed graz,
            // and removes its builders.
            desktop.Dispose();
            Assert.Equal("disposed", vienna.Events.Last());
            Assert.Equal("disposed", linz.Events.Last());
            Assert.DoesNotContain("disposed", graz.Events);
            Assert.Empty(builder.ChildBuilders);
            builder.Dispose();
        }

        [Fact]
        public void ABadSplitCharacterIsRefused()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            // X is neither a split character nor a leaf character.
            Assert.Throws<ArgumentException>(() => new DesktopArea(builder).Split("VNX", new List<string>()));
            builder.Dispose();
        }

        [Fact]
        public void AViewGetsItsPresenterAndBuildsIntoABuilder()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            // Calling BuildView directly with a FormBuilder puts the label on the form itself.
            new CityPresenter("Salzburg").BuildView(builder);

            Assert.Equal("Salzburg", form.Controls.OfType<Label>().Single().Text);
            builder.Dispose();
        }
    }
}
