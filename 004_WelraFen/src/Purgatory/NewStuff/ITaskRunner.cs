namespace WelraFen.Purgatory.NewStuff
{
	/// <summary>
	/// Hears when an activity runner has finished; implemented by the caller.
	/// </summary>
	public interface ITaskRunner
	{
		void ReportActivityRunnerFinished(IActivityRunner activityRunner);
	}
}
