/*
 * Builds a fill-docked SplitContainer and wraps each of its two panels in its own container
 * builder, stored as the first and second child builders. FirstPanel, SecondPanel and Dump depend
 * on that fixed order at indexes 0 and 1. Dump writes an indented tree: the container's type and
 * name, then a label followed by the nested dump for each panel.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	public class SplitContainerBuilder : ContainerControlBuilder
	{
		public SplitContainerBuilder(SplitContainer splitContainerControl) : base(splitContainerControl)
		{
			Dock(DockStyle.Fill);

			// The splitter is fixed at 10 pixels wide.
			SplitContainerControl.SplitterWidth = 10;
			
			var panel1 = new ContainerControlBuilder(SplitContainerControl.Panel1, this);
			ChildBuilders.Add(panel1);

			var panel2 = new ContainerControlBuilder(SplitContainerControl.Panel2, this);
			ChildBuilders.Add(panel2);
		}

		public ContainerControlBuilder FirstPanel
		{
			get { return (ContainerControlBuilder) ChildBuilders[0]; }
		}

		public int SplitterDistance
		{
			get { return SplitContainerControl.SplitterDistance; }
			set { SplitContainerControl.SplitterDistance = value; }
		}

		/// <summary>
		/// Sets the same value as the SplitterDistance property but returns the builder for
		/// chaining; the distance follows the container's current orientation.
		/// </summary>
		public SplitContainerBuilder SetSplitterDistance(int height)
		{
			SplitContainerControl.SplitterDistance = height;
			return this;
		}

		public Orientation Orientation
		{
			get { return SplitContainerControl.Orientation; }
		}

		public ContainerControlBuilder SecondPanel
		{
			get { return (ContainerControlBuilder) ChildBuilders[1]; }
		}

		[SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "depth+1")]
		[SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "depth+2")]
		public override void Dump(TextWriter writer, int depth)
		{
			// At depth 1 the container line gets one tab, each panel label gets two, and each
			// panel's own dump starts at depth 3.
			writer.Write(new string('\t', depth));
			writer.WriteLine("{0} ({1})", Control.GetType().Name, Control.Name);
			writer.Write(new string('\t', depth + 1));
			writer.WriteLine("First panel");
			ChildBuilders[0].Dump(writer, depth + 2);
			writer.Write(new string('\t', depth + 1));
			writer.WriteLine("Second panel");
			ChildBuilders[1].Dump(writer, depth + 2);
		}

		public SplitContainerBuilder FixedPanel(FixedPanel value)
		{
			SplitContainerControl.FixedPanel = value;
			return this;
		}

		protected SplitContainer SplitContainerControl
		{
			get { return (SplitContainer) Control; }
		}
	}
}
