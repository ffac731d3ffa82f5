namespace WelraFen
{
	/// <summary>
	/// An operation with no arguments and no result.
	/// </summary>
	public delegate void VoidHandler();
}
