namespace Valtenor.Common.Tasks
{
	/// <summary>
	/// Receives what a running task reports; implemented by the caller.
	/// </summary>
	public interface ITaskExecutionContext
	{
		void ReportActivity(TaskReportVerbosityLevel verbosityLevel, string activity);

		void ReportProgress(int percentage);
	}
}
