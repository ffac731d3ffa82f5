/*
 * Joins the given ways into polylines once, in the constructor, and shows them as a list view in
 * the desktop tab built for it. The program reads PolylinesCount for its status bar. The view
 * callbacks and Dispose have nothing to do.
 */
using System.Collections.Generic;
using Valtenor.Common.Library;
using Valtenor.OsmLibrary;
using Valtenor.OsmLibrary.Utilities;
using WelraFen.FluentWindows;

namespace Example
{
	/// <summary>
	/// The example's view: one row per polyline, with its ways, end nodes and whether it is closed.
	/// </summary>
	public class PolylinesPresenter : IPresenter
	{
		private readonly List<OsmConsolidatedPolyline> polylines = new List<OsmConsolidatedPolyline>();

		public PolylinesPresenter(IList<OsmWay> ways)
		{
			OpenClosedConsolidatedPolylines result = new WaysToPolylinesConsolidator().Consolidate(ways);
			// Closed polylines are listed before open ones.
			polylines.AddRange(result.ClosedPolylines);
			polylines.AddRange(result.OpenPolylines);
		}

		public int PolylinesCount
		{
			get { return polylines.Count; }
		}

		public string ViewTitle
		{
			get { return "Polylines"; }
		}

		public void BuildView(object viewBuilder)
		{
			// The builder handed in must be a ContainerControlBuilder, or the cast throws
			// InvalidCastException; the four columns line up with the four values passed to
			// AddItem below.
			ListViewBuilder<OsmConsolidatedPolyline> list = ((ContainerControlBuilder)viewBuilder)
				.AddListView<OsmConsolidatedPolyline>("polylines")
				.AddColumn<string>("Ways")
				.AddColumn<int>("First node")
				.AddColumn<int>("Last node")
				.AddColumn<bool>("Closed")
				.Font("Courier New", 8);
			foreach (OsmConsolidatedPolyline polyline in polylines)
			{
				list.AddItem(polyline, polyline.WriteAllWayIds(), polyline.StartingNodeId, polyline.EndingNodeId, polyline.IsClosed);
			}
			list.AutoResizeColumns();
		}

		public void OnViewHidden()
		{
		}

		public void OnViewShown()
		{
		}

		public void Dispose()
		{
		}
	}
}
