/*
 * Builds the main window through the fluent builders, places the polylines view on the desktop
 * area and runs the WinForms message loop until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valtenor.OsmLibrary;
using WelraFen;
using WelraFen.FluentWindows;

namespace Example
{
	/// <summary>
	/// Plays the caller's part: a main window with a menu, a status strip and a desktop area whose
	/// one view lists the polylines joined from a handful of OSM ways.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// WinForms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			var form = new Form { Text = "Polylines", Width = 800, Height = 500 };
			var formBuilder = new FormBuilder(form, "main");

			var menus = new NewMenuBuilder();
			menus.Menu("File").Group("data").Item("Open").Group("exit").Item("Exit").Commit();
			var menuManager = new WinFormsMenuManager(menus.Root);
			menuManager.AssignToolStrip(formBuilder.AddMenuStrip().MenuStrip);

			StatusStripBuilder status = formBuilder.AddStatusStrip().AddStripLabel("status", ToolStripItemAlignment.Left);

			var desktop = new DesktopArea(formBuilder);
			desktop.Split("VNN", new List<string> { "polylines", "empty" });
			var presenter = new PolylinesPresenter(ExampleWays());
			desktop.AddView(presenter);
			// The count is read only after the presenter has joined the ways in its constructor.
			status.GetItem<ToolStripStatusLabel>("status").Text = presenter.PolylinesCount + " polylines";

			// The desktop and the menu manager are disposed when the form closes, before
			// Application.Run returns.
			form.FormClosed += (sender, e) =>
			{
				desktop.Dispose();
				menuManager.Dispose();
			};
			Application.Run(form);
		}

		private static IList<OsmWay> ExampleWays()
		{
			// Ways 1 to 3 chain through the shared nodes 12 and 13, way 4 starts and ends at node
			// 20, ways 5 and 6 meet at both node 30 and node 31, and way 7 shares no node with the
			// others.
			return new List<OsmWay>
			{
				Way(1, 10, 11, 12),
				Way(2, 12, 13),
				Way(3, 14, 13),
				Way(4, 20, 21, 22, 20),
				Way(5, 30, 31),
				Way(6, 31, 32, 30),
				Way(7, 40, 41)
			};
		}

		private static OsmWay Way(int wayId, params int[] nodeIds)
		{
			var way = new OsmWay(wayId);
			foreach (int nodeId in nodeIds)
			{
				way.Nodes.Add(nodeId);
			}
			return way;
		}
	}
}
