namespace WelraFen
{
	/// <summary>
	/// A message box the user can choose not to see again; ShowAsDialog returns its result.
	/// </summary>
	public interface ISkippableMessageBoxView
	{
		string ShowAsDialog();
	}
}
