/*
 * Container builder for a table layout panel that places each added control and child builder in
 * the current cell chosen by GoToCell. It keeps one list of child builders per cell, with the
 * number of lists fixed from the panel's column and row counts at construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using WelraFen;

namespace WelraFen.FluentWindows
{
	public class TableLayoutPanelBuilder : ContainerControlBuilderBase<TableLayoutPanelBuilder>
	{
		private readonly TableLayoutPanel panel;
		private int currentCol;
		private int currentRow;
		private List<IBuilder>[] buildersInCells;

		public TableLayoutPanelBuilder(TableLayoutPanel panel)
			: base(panel)
		{
			this.panel = panel;

			// prepare builders lists for each cell
			int totalCells = panel.ColumnCount * panel.RowCount;
			// The array length is set here from the counts at construction and is not changed
			// afterwards.
			buildersInCells = new List<IBuilder>[totalCells];
			for (int i = 0; i < totalCells; i++)
			{
				buildersInCells[i] = new List<IBuilder>();
			}
		}

		public TableLayoutPanelBuilder AddColumn(SizeType type, int value)
		{
			panel.ColumnStyles.Add(new ColumnStyle(type, value));
			return this;
		}

		public TableLayoutPanelBuilder GoToCell(int col, int row)
		{
			currentCol = col;
			currentRow = row;
			return this;
		}

		public TableLayoutPanelBuilder AutoSize(AutoSizeMode value)
		{
			panel.AutoSize = true;
			panel.AutoSizeMode = value;
			return this;
		}

		public override T GetControl<T>(string id)
		{
			// The search includes nested controls and returns the first match; an unknown id
			// leaves the result empty, so indexing it throws IndexOutOfRangeException.
			return (T)panel.Controls.Find(ConstructControlId<T>(id), true)[0];
		}

		public override void AddChildControl(Control controlToAdd)
		{
			AssertControlExists();
			panel.Controls.Add(controlToAdd, currentCol, currentRow);
		}

		public override void RemoveChildControl(Control control)
		{
			panel.Controls.Remove(control);
		}

		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		protected List<IBuilder> CurrentBuildersList
		{
			// Row-major index: with 3 columns, cell column 1, row 2 maps to 1 + 2 * 3 = 7.
			get { return buildersInCells[currentCol + currentRow * panel.ColumnCount]; }
		}

		protected override void AddChild(IBuilder child)
		{
			CurrentBuildersList.Add(child);
		}

		protected override void RemoveChild(IBuilder builder)
		{
			// Removes the builder from every cell's list, because the cell a builder was added to
			// is not recorded.
			foreach (List<IBuilder> builders in buildersInCells)
			{
				builders.Remove(builder);
			}
		}
	}
}
