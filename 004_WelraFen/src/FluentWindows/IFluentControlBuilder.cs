/*
 * Declares the chainable modifiers of a builder. Each one returns TBuilder, so a call such as
 * Dock(...).Width(...).Tooltip(...) goes on with the same builder. It extends IBuilder, so any
 * fluent builder can also be deployed, dumped and searched by id.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	/// <summary>
	/// The fluent modifiers of a builder; each changes the control and returns the builder.
	/// </summary>
	public interface IFluentControlBuilder<TBuilder> : IBuilder
	{
		TBuilder Anchor(AnchorStyles anchorStyles);

		/// <summary>
		/// In ControlBuilder, both anchor shortcuts call Anchor: AnchorAll with all four sides,
		/// AnchorAllButBottom with every side but Bottom.
		/// </summary>
		TBuilder AnchorAll();

		TBuilder AnchorAllButBottom();

		TBuilder Disable();

		TBuilder Dock(DockStyle dockStyle);

		TBuilder Font(string familyName, float fontSize);

		TBuilder Hidden();

		TBuilder Location(int x, int y);

		TBuilder Margin(int all);

		TBuilder Margin(int left, int top, int right, int bottom);

		TBuilder OnLeave(EventHandler handler);

		TBuilder OnValidated(EventHandler handler);

		TBuilder OnValidating(CancelEventHandler handler);

		TBuilder Padding(int all);

		TBuilder Padding(int left, int top, int right, int bottom);

		TBuilder Size(int width, int height);

		TBuilder Text(string value);

		TBuilder Tooltip(string value);

		TBuilder Visible();

		TBuilder Width(int value);
	}
}
