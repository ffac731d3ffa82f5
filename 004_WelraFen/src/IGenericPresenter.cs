namespace WelraFen
{
	/// <summary>
	/// The presenter of a view of type TView.
	/// </summary>
	public interface IGenericPresenter<TView>
	{
	}
}
