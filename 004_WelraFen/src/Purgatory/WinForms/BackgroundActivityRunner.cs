/*
 * Runs an IActivity on a BackgroundWorker and passes itself to the activity as the runner, so the
 * activity can report progress and poll IsAborting. Run keeps the activity and its arguments and
 * starts a new worker. On completion an error becomes the activity's failed result, the activity
 * cleans up, and the task runner is told the runner has finished. IsAborting and Abort use the
 * worker that Run creates, so Run must be called before them.
 */
using System;
using System.ComponentModel;
using WelraFen;
using Valtenor.Common.Tasks;
using WelraFen.Purgatory.NewStuff;
namespace WelraFen.Purgatory.WinForms {
	public class BackgroundActivityRunner : IActivityRunner {
		private bool disposed = false;
		static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(BackgroundActivityRunner));
		private IActivity activity;
		private object[] activityRunArgs;
		private readonly ITaskRunner taskRunner;
		private readonly ITaskExecutionContext reporting;
		private BackgroundWorker worker;

		public BackgroundActivityRunner(ITaskRunner taskRunner, ITaskExecutionContext reporting) {
			this.taskRunner = taskRunner;
			this.reporting = reporting;
		}

		public bool IsAborting {
			get {
				// Only becomes true after Abort; the activity has to poll this and stop itself.
				return this.worker.CancellationPending;
			}
		}

		public void Abort() {
			// CancelAsync only sets CancellationPending and does not interrupt the running
			// activity.
			this.worker.CancelAsync();
		}

		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void ReportProgress(String activityProgressText, double percentage, bool shouldBeLogged) {
			// When shouldBeLogged is true the report uses High verbosity and the log uses Info;
			// otherwise it is Low verbosity and Debug.
			reporting.ReportActivity(shouldBeLogged ? TaskReportVerbosityLevel.High : TaskReportVerbosityLevel.Low, activityProgressText);
			// Truncated, so 99.7 is reported as 99, while the log's N0 format rounds the same
			// value to "100%".
			reporting.ReportProgress((int) percentage);
			if (shouldBeLogged) {
				log.InfoFormat("{0} ({1:N0}%)", activityProgressText, percentage);
			}
			else {
				log.DebugFormat("{0} ({1:N0}%)", activityProgressText, percentage);
			}
		}

		public void Run(IActivity activity, params Object[] args) {
			this.activity = activity;
			this.worker = new BackgroundWorker();
			this.worker.WorkerSupportsCancellation = true;
			this.activityRunArgs = args;
			this.worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
			this.worker.RunWorkerAsync();
		}

		private void Worker_DoWork(object sender, DoWorkEventArgs e) {
			// Runs on a worker thread, with the arguments stored by Run.
			this.activity.Run(this, activityRunArgs);
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// Runs even when DoWork threw, because BackgroundWorker passes that exception in
			// e.Error instead of propagating it; it becomes the activity's failed result. It runs
			// on the synchronization context that was current when Run was called.
			if (e.Error != null) {
				this.activity.Result = new ActivityResult(e.Error);
			}
			this.activity.CleanUp();
			this.taskRunner.ReportActivityRunnerFinished(this);
		}

		/// <summary>
		/// Only an explicit Dispose releases the worker, and the disposed flag turns later calls
		/// into no-ops.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (!disposed) {
				if (disposing) {
					if (this.worker != null) {
						this.worker.Dispose();
						this.worker = null;
					}
				}
				disposed = true;
			}
		}
	}

}
