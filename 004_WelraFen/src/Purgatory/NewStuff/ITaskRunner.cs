using WelraFen.Purgatory;

namespace WelraFen.Purgatory.NewStuff
{
	/// <summary>
	/// Starts activity runners and hears when they finish; implemented by the caller.
	/// </summary>
	public interface ITaskRunner
	{
		void ReportActivityRunnerFinished(IActivityRunner activityRunner);
	}
}
