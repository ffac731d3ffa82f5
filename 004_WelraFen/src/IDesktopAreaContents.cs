using System;
using System.Collections.Generic;
using Valtenor.Common.Library;

namespace WelraFen
{
	/// <summary>
	/// What fills a desktop area: tabbed views or a split into two areas.
	/// </summary>
	public interface IDesktopAreaContents : IDisposable
	{
		bool AddView(IPresenter presenter);

		bool ContainsView(IPresenter presenter);

		IDesktopArea FindArea(string areaId);

		IDesktopArea FindOwnerAreaForView(IPresenter presenter);

		bool FocusOnView(IPresenter presenter);

		void ForEachArea(Action<IDesktopArea> action);

		void ForEachView(Action<IPresenter> action);

		bool RemoveView(IPresenter presenter);

		/// <summary>
		/// Splits by the configuration and returns the part of it that is left for the next area.
		/// </summary>
		string Split(string splitConfiguration, IList<string> containerIds);
	}
}
