namespace WelraFen.Ioc
{
	/// <summary>
	/// Hands out services by type, or by name with named arguments; the caller's.
	/// </summary>
	public interface IServiceRegistry
	{
		T GetService<T>();

		/// <summary>
		/// The arguments go as name and value pairs.
		/// </summary>
		T GetServiceByName<T>(string name, params object[] arguments);
	}
}
