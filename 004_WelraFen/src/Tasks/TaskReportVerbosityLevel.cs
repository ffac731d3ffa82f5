/*
 * The two levels, High and Low, that ReportActivity takes.
 */
namespace Valtenor.Common.Tasks
{
	public enum TaskReportVerbosityLevel
	{
		High,
		Low
	}
}
