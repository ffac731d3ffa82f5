/*
 * Tests UserInteraction with stub services: dialogs come from the service registry, are set up,
 * shown, processed and then disposed. Skippable messages consult a bool property in a
 * PropertiesBag first. Plain messages and errors must be shown on the main form, also when
 * requested from a worker thread. Registry records each request, so the tests can check what was
 * asked for and how often.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Valtenor.Common.Props;
using WelraFen;
using WelraFen.Ioc;
using Xunit;

namespace Tests.WelraFen
{
    public class UserInteractionTests
    {
        private class MainForm : IDesktopForm
        {
            private readonly Form form = new Form();
            public Form Form { get { return form; } }
        }

        /// <summary>
        /// Fake presenter: ShowAsDialog answers "Cancel" while Question is null and "Yes"
        /// otherwise; Dispose only sets a flag.
        /// </summary>
        private class Dialog : IDialogPresenter, ISkippableMessageBoxView
        {
            public string Question;
            public bool Disposed;
            public string ShowAsDialog() { return Question == null ? "Cancel" : "Yes"; }
            public void Dispose() { Disposed = true; }
        }

        /// <summary>
        /// The caller's service registry: it hands out one dialog and records what it is asked.
        /// </summary>
        private class Registry : IServiceRegistry
        {
            /// <summary>
            /// The same instance is returned for every request, so the test can inspect the dialog
            /// after UserInteraction has disposed it.
            /// </summary>
            public readonly Dialog Dialog = new Dialog();
            public readonly List<string> Requests = new List<string>();

            public T GetService<T>()
            {
                Requests.Add(typeof(T).Name);
                // The cast goes through object so any T compiles; it throws InvalidCastException
                // at run time if Dialog does not implement T.
                return (T)(object)Dialog;
            }

            public T GetServiceByName<T>(string name, params object[] arguments)
            {
                // Records the name and then the arguments joined by ", ", which shows their order.
                Requests.Add(name + ": " + string.Join(", ", arguments));
                return (T)(object)Dialog;
            }
        }

        [Fact]
        public void DialogsComeFromTheServiceRegistryAndAreDisposedAfterUse()
        {
            var registry = new Registry();
            IUserInteraction interaction = new UserInteraction(registry, new MainForm());
            string processed = null;

            // The setup delegate sets Question before the dialog is shown; the processor then
            // receives the same dialog and its answer, giving "Save? Yes".
            string result = interaction.ShowDialog<Dialog>(dialog => dialog.Question = "Save?", (dialog, answer) => processed = dialog.Question + " " + answer);

            Assert.Equal("Yes", result);
            Assert.Equal("Save? Yes", processed);
            Assert.True(registry.Dialog.Disposed);
            // Exactly one registry lookup, by type, is expected for this call.
            Assert.Equal(new[] { "Dialog" }, registry.Requests);
            // The overload taking a dialog instance is not served by the registry; without a
            // question, that dialog answers "Cancel".
            Assert.Equal("Cancel", interaction.ShowDialog(new Dialog()));
        }

        [Fact]
        public void ASkippableMessageIsShownUnlessTheSettingSaysToSkipIt()
        {
            var bag = new PropertiesBag();
            using (var builder = new PropertiesBuilder(bag))
            {
                // skipWelcome defaults to true and skipWarning to false.
                builder.Add<bool>("skipWelcome").Default(true).Add<bool>("skipWarning").Default(false);
            }
            var registry = new Registry();
            // With a question set, the registry's dialog answers "Yes" whenever it is shown.
            registry.Dialog.Question = "?";
            IUserInteraction interaction = new UserInteraction(registry, new MainForm());

            // skipWelcome is true, so "OK" comes back without asking the registry for a dialog.
            Assert.Equal("OK", interaction.ShowSkippableDialog("Welcome", "Do not show again", "skipWelcome", bag));
            Assert.Empty(registry.Requests);
            Assert.Equal("Yes", interaction.ShowSkippableDialog("Careful", "Do not warn again", "skipWarning", bag));
            // A setting name missing from the bag does not skip the message; a dialog is still
            // requested and shown.
            Assert.Equal("Yes", interaction.ShowSkippableDialog("Hello", "Skip", "unknownSetting", bag));
            // The named request passes its arguments as name/value pairs: setting id, property
            // bag, message and check box text.
            Assert.Equal(
                "SkippableMessageBox: skippableSettingId, skipWarning, properties, Valtenor.Common.Props.PropertiesBag, message, Careful, skippableCheckBoxText, Do not warn again",
                registry.Requests[0]);
            Assert.Equal(2, registry.Requests.Count);
        }

        [Fact]
        public void MessagesAreShownOnTheMainFormAlsoFromAnotherThread()
        {
            var mainForm = new MainForm();
            mainForm.Form.Show();
            // Only the boxes opened here are closed and counted, not forms a failed test left open.
            List<Form> openBefore = Application.OpenForms.Cast<Form>().ToList();
            IUserInteraction interaction = new UserInteraction(new Registry(), mainForm);
            var shown = new List<string>();
            // A Windows Forms timer fires on the UI thread every 100 ms and records and closes
            // every form opened since openBefore. This lets the blocking Show calls return.
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Except(openBefore).ToList())
                {
                    shown.Add(box.Text);
                    box.Close();
                }
            };
            closer.Start();

            interaction.ShowError("Import failed", "The file is not OSM data.");
            interaction.ShowMessage("Done");
            // The worker's message still has to appear and be closed; the shown count checks that.
            var other = new System.Threading.Thread(() => interaction.ShowMessage("From a worker"));
            other.Start();
            // Keeps pumping UI messages while the worker runs, up to 1000 rounds of 10 ms joins
            // (about ten seconds), so the timer keeps ticking and the worker's request can be
            // handled on the main form's thread.
            for (int i = 0; other.IsAlive && i < 1000; i++)
            {
                Application.DoEvents();
                other.Join(10);
            }

            closer.Dispose();
            // Three boxes were expected, the error first, with its caption as the window title.
            Assert.Equal(3, shown.Count);
            Assert.Equal("Import failed", shown[0]);
            mainForm.Form.Dispose();
        }
    }
}
