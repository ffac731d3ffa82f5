/*
 * Tests the text and browser builders. Text boxes and labels must take the settings chained on
 * their builders. A rich text box with MaxLines must drop its oldest lines once the limit is
 * passed. A WebBrowserBuilder link handler must be able to cancel navigation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelraFen.FluentWindows;
using Xunit;

namespace Tests.WelraFen
{
    public class TextAndBrowserBuilderTests
    {
        /// <summary>
        /// Exposes the protected OnNavigating call: Follows raises navigation to a URL and reports
        /// whether no handler cancelled it. The target frame is left null.
        /// </summary>
        private class TestBrowser : WebBrowser
        {
            public bool Follows(string url)
            {
                var args = new WebBrowserNavigatingEventArgs(new Uri(url), null);
                OnNavigating(args);
                return !args.Cancel;
            }
        }

        [Fact]
        public void TextBoxesAndLabelsTakeTheirSettings()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            TextBoxBuilder text = builder.AddTextBox("notes").Multiline().ReadOnly(true).ScrollBars(ScrollBars.Vertical).Text("a\r\nb");
            LabelBuilder label = builder.AddLabel("Caption").TextAlign(ContentAlignment.MiddleRight);
            LabelBuilder link = builder.AddLinkLabel("More");
            form.Show();

            Assert.True(text.TextBox.Multiline);
            Assert.True(text.TextBox.ReadOnly);
            // Even when read-only, the box is expected to keep the Window background color.
            Assert.Equal(Color.FromKnownColor(KnownColor.Window), text.TextBox.BackColor);
            Assert.Equal(ScrollBars.Vertical, text.TextBox.ScrollBars);
            Assert.Equal(ContentAlignment.MiddleRight, ((Label)label.Control).TextAlign);
            Assert.IsType<LinkLabel>(link.Control);
            builder.Dispose();
        }

        [Fact]
        public void RichTextBoxAppendLineKeepsAtMostMaxLinesLines()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            // MaxLines(3) keeps at most three lines; AppendLine ends each line with a line break.
            RichTextBoxBuilder log = builder.AddRichTextBox("log").Multiline().ReadOnly(false).ScrollBars(RichTextBoxScrollBars.Vertical).MaxLines(3);
            form.Show();

            log.AppendLine("one").AppendLine("two").AppendLine("three");
            // Carriage returns are stripped so the comparison does not depend on how the box
            // stores line breaks.
            Assert.Equal("one\ntwo\nthree\n", log.RichTextBox.Text.Replace("\r", ""));
            log.AppendLine("four").AppendLine("five");
            // After five appends only the last three lines remain: one and two were dropped from
            // the top.
            Assert.Equal("three\nfour\nfive\n", log.RichTextBox.Text.Replace("\r", ""));
            builder.Dispose();
        }

        [Fact]
        public void WebBrowserNavigationIsVetoedByTheLinkHandler()
        {
            Form form;
            FormBuilder builder = WinForms.NewForm(out form);
            var browser = new TestBrowser();
            var browserBuilder = builder.Add(new WebBrowserBuilder(browser));
            // The handler returns true to let navigation go on and false to cancel it; only
            // allowed.example is followed.
            browserBuilder.OnLinkClicked(uri => uri.Host == "allowed.example");

            // The browser is expected to fill its container without any explicit docking setting.
            Assert.Equal(DockStyle.Fill, browser.Dock);
            Assert.True(browser.Follows("http://allowed.example/page"));
            Assert.False(browser.Follows("http://other.example/page"));
            builder.Dispose();
        }
    }
}
