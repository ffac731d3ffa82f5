using System;

namespace Valtenor.Common.Library
{
	/// <summary>
	/// The presenter of a view shown on the desktop; presenters are the caller's.
	/// </summary>
	public interface IPresenter : IDisposable
	{
		string ViewTitle { get; }

		/// <summary>
		/// Builds the view into the builder given, the tab page builder that holds the view.
		/// </summary>
		void BuildView(object viewBuilder);

		void OnViewHidden();

		void OnViewShown();
	}
}
