/*
 * Base for desktop views that receive their presenter through AssignPresenter and expose it to
 * subclasses, which build their controls in Build.
 */
using System;
using WelraFen;

namespace WelraFen
{
	public abstract class DesktopViewBase<TView, TPresenter> : IGenericBuildableView<TPresenter> where TView : IDesktopView where TPresenter : IGenericPresenter<TView>
	{
		private bool disposed;
		private TPresenter presenter;

		public abstract void Build(object viewBuilder);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void AssignPresenter(TPresenter presenter)
		{
			this.presenter = presenter;
		}

		protected TPresenter Presenter
		{
			get { return presenter; }
		}

		/// <summary>
		/// The flag makes repeated Dispose calls do nothing after the first one.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				disposed = true;
			}
		}
	}
}
