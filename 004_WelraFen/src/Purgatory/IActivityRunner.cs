using System;

namespace WelraFen.Purgatory
{
	/// <summary>
	/// Runs an activity, passes on its progress and lets it be aborted.
	/// </summary>
	public interface IActivityRunner : IDisposable
	{
		bool IsAborting { get; }

		void Abort();

		void ReportProgress(string activityProgressText, double percentage, bool shouldBeLogged);

		void Run(IActivity activity, params object[] args);
	}
}
