/*
 * Tests activities run on a BackgroundActivityRunner and the WinForms progress dialog. Reporting
 * acts as both the caller's task runner and its execution context. It records each reported
 * activity with its verbosity, each integer progress value and the finish signal. Counting reports
 * progress, optionally polls for abort, and stores its argument as the result. Run starts it with
 * argument 10, lets the test act on the runner, then waits for the finish report before disposing
 * the runner. The dialog test uses AbortCounter instead of a real runner, so cancel clicks can be
 * counted without a background thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Valtenor.Common.Tasks;
using WelraFen;
using WelraFen.Purgatory;
using WelraFen.Purgatory.NewStuff;
using WelraFen.Purgatory.WinForms;
using Xunit;

namespace Tests.WelraFen
{
    public class ActivityTests
    {
        /// <summary>
        /// The caller's task runner and execution context: it records what is reported.
        /// </summary>
        private class Reporting : ITaskRunner, ITaskExecutionContext
        {
            public readonly List<string> Activities = new List<string>();
            public readonly List<int> Progress = new List<int>();
            /// <summary>
            /// Set when the runner reports it has finished. The tests block on it because the
            /// activity runs on another thread.
            /// </summary>
            public readonly ManualResetEventSlim Finished = new ManualResetEventSlim();
            /// <summary>
            /// Entries read like "High Counting to 10": the verbosity name, a space, then the text.
            /// </summary>
            public void ReportActivity(TaskReportVerbosityLevel verbosityLevel, string activity) { Activities.Add(verbosityLevel + " " + activity); }
            public void ReportProgress(int percentage) { Progress.Add(percentage); }
            public void ReportActivityRunnerFinished(IActivityRunner activityRunner) { Finished.Set(); }
        }

        private class Counting : ActivityBase
        {
            public bool CleanedUp;
            public bool WaitForAbort;
            public override string ActivityDisplayName { get { return "Counting"; } }

            public override void Run(IActivityRunner runner, params object[] args)
            {
                // Logged progress. The tests expect High verbosity and a progress of 42, so the
                // fraction is cut off, not rounded.
                ReportProgress(runner, 42.6, true, "Counting to {0}", args[0]);
                // Polls only when WaitForAbort is set, for at most 1000 × 10 ms. The abort test
                // expects an abort seen here to end with ActivityAbortedException as the result's
                // error.
                for (int i = 0; WaitForAbort && i < 1000; i++)
                {
                    CheckAbortionStatus(runner);
                    Thread.Sleep(10);
                }
                // Not logged, so it is reported at Low verbosity. It is never reached after an
                // abort.
                ReportProgress(runner, 100, false, "Done");
                Result = new ActivityResult(args[0]);
            }

            public override void CleanUp() { CleanedUp = true; }
        }

        private static Counting Run(Counting activity, Reporting reporting, Action<IActivityRunner> whileRunning)
        {
            using (var runner = new BackgroundActivityRunner(reporting, reporting))
            {
                runner.Run(activity, 10);
                whileRunning(runner);
                // Wait returns false after 10 s, which fails the test instead of hanging it.
                Assert.True(reporting.Finished.Wait(10000));
            }
            return activity;
        }

        [Fact]
        public void ProgressReachesTheContextAndTheTaskRunnerHearsTheEnd()
        {
            var reporting = new Reporting();
            Counting activity = Run(new Counting(), reporting, runner => { });

            Assert.Equal(new[] { "High Counting to 10", "Low Done" }, reporting.Activities);
            // The 42.6 reported by Counting arrives as 42.
            Assert.Equal(new[] { 42, 100 }, reporting.Progress);
            Assert.True(activity.CleanedUp);
            Assert.False(activity.Result.HasFailed);
            Assert.Equal(10, activity.Result.Result);
        }

        [Fact]
        public void AnAbortedActivityEndsWithItsErrorAndIsCleanedUp()
        {
            var reporting = new Reporting();
            // Abort is called just after Run starts. WaitForAbort keeps the activity polling long
            // enough to see it.
            Counting activity = Run(new Counting { WaitForAbort = true }, reporting, runner => runner.Abort());

            Assert.True(activity.CleanedUp);
            Assert.True(activity.Result.HasFailed);
            Assert.IsType<ActivityAbortedException>(activity.Result.ActivityError);
            // Only the first report appears, because the abort ends Run before "Done".
            Assert.Equal(new[] { "High Counting to 10" }, reporting.Activities);
        }

        /// <summary>
        /// A runner that only counts Abort calls. IsAborting turns true after the first call.
        /// </summary>
        private class AbortCounter : IActivityRunner
        {
            public int Aborts;
            public bool IsAborting { get { return Aborts > 0; } }
            public void Abort() { Aborts++; }
            public void ReportProgress(string activityProgressText, double percentage, bool shouldBeLogged) { }
            public void Run(IActivity activity, params object[] args) { }
            public void Dispose() { }
        }

        private class MainForm : IDesktopForm
        {
            /// <summary>
            /// An 11-point Arial font lets the test see that the dialog takes its font from the
            /// main form.
            /// </summary>
            private readonly Form form = new Form { Font = new System.Drawing.Font("Arial", 11) };
            public Form Form { get { return form; } }
        }

        [Fact]
        public void TheProgressDialogShowsProgressAndCancelsOnce()
        {
            var runner = new AbortCounter();
            var mainForm = new MainForm();
            using (var dialog = new ActivityProgressForm(runner, mainForm))
            {
                dialog.Show();
                IActivityProgressView view = dialog;
                view.SetActivity("Reading ways");
                view.IsProgressPredictable = true;
                // 42.9 shows as bar value 42, and predictable progress uses the Blocks style.
                view.SetProgress(42.9);
                var bar = (ProgressBar)dialog.Controls["progressBarActivity"];
                var cancel = (Button)dialog.Controls["buttonCancel"];

                Assert.Equal("Reading ways", dialog.Controls["labelActivity"].Text);
                Assert.Equal(ProgressBarStyle.Blocks, bar.Style);
                Assert.Equal(42, bar.Value);
                Assert.Equal(mainForm.Form.Font, dialog.Font);
                view.IsProgressPredictable = false;
                Assert.False(view.IsProgressPredictable);
                Assert.True(view.SupportsCancellation);
                cancel.PerformClick();
                // Two clicks, yet only one Abort reaches the runner.
                cancel.PerformClick();
                Assert.Equal(1, runner.Aborts);
                view.SupportsCancellation = false;
                Assert.False(cancel.Visible);
            }
            // The main form is disposed separately, after the dialog is gone.
            mainForm.Form.Dispose();
        }
    }
}
