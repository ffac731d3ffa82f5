/*
 * Abstract base for activities driven by an IActivityRunner: subclasses supply a display name and
 * Run, may override the progress and abort flags, and use the static helpers to report progress
 * and bail out when the runner is aborting.
 */
using System;
using System.Globalization;

namespace WelraFen.Purgatory
{
    public abstract class ActivityBase : IActivity, IDisposable
    {
        private bool disposed;
        private ActivityResult result;

        public abstract string ActivityDisplayName { get; }

        public abstract void Run(IActivityRunner runner, params object[] args);
        
        public virtual bool IsProgressPredictable
        {
            get { return false; }
        }

        public ActivityResult Result
        {
            get { return result; }
            set { result = value; }
        }

        public virtual bool SupportsAborting
        {
            get { return true; }
        }

        public virtual void CleanUp()
        {
        }

        public static void ReportProgress(IActivityRunner runner, double percentage, bool shouldBeLogged,
                                          string format, params object[] args)
        {
            // Invariant culture keeps formatted numbers such as 12.5 identical whatever the
            // current locale.
            runner.ReportProgress(string.Format(CultureInfo.InvariantCulture, format, args), percentage, shouldBeLogged);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected static void CheckAbortionStatus(IActivityRunner runner)
        {
            // Call at checkpoints inside Run; throwing unwinds the activity once the runner sets
            // IsAborting.
            if (runner.IsAborting) throw new ActivityAbortedException();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // No resources are held here; the flag only records the first disposal.
                disposed = true;
            }
        }
    }
}
