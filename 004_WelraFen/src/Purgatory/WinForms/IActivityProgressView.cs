namespace WelraFen.Purgatory.WinForms {
	/// <summary>
	/// Shows the progress of a running activity.
	/// </summary>
	public interface IActivityProgressView {
		bool IsProgressPredictable { get; set; }

		bool SupportsCancellation { get; set; }

		void SetActivity(string activity);

		void SetProgress(double percentage);
	}
}
