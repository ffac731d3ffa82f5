using System;

namespace WelraFen
{
	/// <summary>
	/// A view that builds itself into a builder and gets its presenter after construction.
	/// </summary>
	public interface IGenericBuildableView<TPresenter> : IDisposable
	{
		void AssignPresenter(TPresenter presenter);

		void Build(object viewBuilder);
	}
}
