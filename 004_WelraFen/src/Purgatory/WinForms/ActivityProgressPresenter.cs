namespace WelraFen.Purgatory.WinForms {
	/// <summary>
	/// The presenter of the activity progress view.
	/// </summary>
	public class ActivityProgressPresenter {
	}
}
