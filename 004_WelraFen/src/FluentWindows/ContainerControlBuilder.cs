/*
 * Implements a concrete container builder that keeps a list of child builders beside the WinForms
 * child controls. Dump and FindBuilder recurse through the child builders depth first, in the
 * order they were added. GetControl searches the control tree by the name that the Add methods
 * build from type and id. Disposing the builder also disposes every child builder.
 */
namespace WelraFen.FluentWindows
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public class ContainerControlBuilder : ContainerControlBuilderBase<ContainerControlBuilder>
    {
        private List<IBuilder> childBuilders = new List<IBuilder>();

        public ContainerControlBuilder(Control control)
            : base(control)
        {
        }

        public ContainerControlBuilder(Control control, IBuilder parent)
            : base(control)
        {
            this.Parent = parent;
        }

        public IList<IBuilder> ChildBuilders
        {
            get
            {
                return childBuilders;
            }
        }

        public override void AddChildControl(Control controlToAdd)
        {
            AssertControlExists();
            Control.Controls.Add(controlToAdd);
        }

        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "depth+1")]
        public override void Dump(TextWriter writer, int depth)
        {
            base.Dump(writer, depth);

            foreach (IBuilder child in ChildBuilders)
            {
                child.Dump(writer, depth + 1);
            }
        }

        public override TBuilder FindBuilder<TBuilder>(string id)
        {
            // Checks this builder first, then each child in the order added; the first match wins.
            // A match of the wrong type throws InvalidCastException.
            if (Id == id)
            {
                return (TBuilder)(IBuilder)this;
            }

            foreach (IBuilder childBuilder in childBuilders)
            {
                var builder = childBuilder.FindBuilder<TBuilder>(id);
                if (builder != null)
                {
                    return builder;
                }
            }
            return null;
        }

        public override T GetControl<T>(string id)
        {
            string controlId = ConstructControlId<T>(id);
            // Matches on Name across all nested controls. For example, GetControl<TextBox>("Name")
            // looks for "TextBoxName". No match throws KeyNotFoundException and several matches
            // throw ArgumentException.
            Control[] matchedControls = Control.Controls.Find(controlId, true);
            if (matchedControls.Length == 0)
            {
                throw new KeyNotFoundException(string.Format(
                        CultureInfo.InvariantCulture, "Control {0} not found.", id));
            }
            if (matchedControls.Length > 1)
            {
                throw new System.ArgumentException(string.Format(
                        CultureInfo.InvariantCulture, "Two or more controls with ID {0} found.", id));
            }
            return (T)matchedControls[0];
        }

        public override void RemoveChildControl(Control control)
        {
            Control.Controls.Remove(control);
        }

        protected override void AddChild(IBuilder child)
        {
            childBuilders.Add(child);
        }

        protected override void DisposeOfNativeResources()
        {
            base.DisposeOfNativeResources();

            // Each child is removed from the list before it is disposed, so the list never holds a
            // disposed builder. Children are disposed in the order they were added.
            while (childBuilders.Count > 0)
            {
                var builder = childBuilders[0];
                childBuilders.RemoveAt(0);

                builder.Dispose();
            }
        }

        protected override void RemoveChild(IBuilder builder)
        {
            childBuilders.Remove(builder);
        }
    }
}
