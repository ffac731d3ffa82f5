namespace WelraFen.Purgatory
{
	/// <summary>
	/// A piece of work that an activity runner runs and reports on.
	/// </summary>
	public interface IActivity
	{
		string ActivityDisplayName { get; }

		bool IsProgressPredictable { get; }

		ActivityResult Result { get; set; }

		bool SupportsAborting { get; }

		void CleanUp();

		void Run(IActivityRunner runner, params object[] args);
	}
}
