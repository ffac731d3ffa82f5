using System;
using System.IO;
using System.Windows.Forms;

namespace WelraFen.FluentWindows
{
	/// <summary>
	/// What a container asks of every builder it holds: to deploy into it and out of it, to dump
	/// and find itself, and the settings it takes over from its parent.
	/// </summary>
	public interface IBuilder : IDisposable
	{
		bool DebugMode { get; }

		string Id { get; }

		Form OwnerForm { get; }

		void Deploy(IContainerControlBuilder parent);

		void Dump(TextWriter writer, int depth);

		TBuilder FindBuilder<TBuilder>(string id) where TBuilder : class, IBuilder;

		void Undeploy(IContainerControlBuilder parent);
	}
}
