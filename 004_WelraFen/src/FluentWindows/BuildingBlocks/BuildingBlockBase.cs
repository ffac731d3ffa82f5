/*
 * Provides a base class for composite blocks that offer the fluent control-builder interface but
 * pass most calls to an inner builder. A subclass assigns InnerBuilder, typically inside Deploy.
 * After that, each fluent method configures the inner builder and returns this block typed as
 * TBlock, so call chains keep the derived type. Id, Height, Disable and Tooltip always throw
 * NotSupportedException. Hidden and Visible throw as well unless a subclass overrides them.
 * Forwarding calls and Dispose need InnerBuilder to be set first.
 */
namespace WelraFen.FluentWindows.BuildingBlocks
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Implements <see cref="IFluentControlBuilder{TBlock}"/> interface
    /// by delegating all calls to inner builder.
    /// </summary>
    /// <typeparam name="TBlock">Runtime type of inheriting class.</typeparam>
    /// <typeparam name="TInnerBuilder">Type of the internally referenced builder.</typeparam>
    public abstract class BuildingBlockBase<TBlock, TInnerBuilder> : IFluentControlBuilder<TBlock>
        where TBlock : IFluentControlBuilder<TBlock>
        where TInnerBuilder : IFluentControlBuilder<TInnerBuilder>
    {
        /// <summary>
        /// Read only while the block has no parent; once a parent is set, its DebugMode value wins.
        /// </summary>
        private bool debugMode;

        private bool disposed;

        /// <summary>
        /// Left at its default until a subclass assigns InnerBuilder. If it is null, every
        /// forwarding method throws NullReferenceException.
        /// </summary>
        private TInnerBuilder innerBuilder;

        /// <summary>
        /// Can only be assigned through the protected Parent setter. OwnerForm and DebugMode both
        /// read it.
        /// </summary>
        private IBuilder parent;

        public bool DebugMode
        {
            get
            {
                if (parent != null)
                {
                    return parent.DebugMode;
                }
                return debugMode;
            }

            set
            {
                debugMode = value;
            }
        }

        public string Id
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Requires a parent; with none, reading this throws NullReferenceException.
        /// </summary>
        public Form OwnerForm
        {
            get
            {
                return parent.OwnerForm;
            }
        }

        public IBuilder Parent
        {
            get
            {
                return parent;
            }

            protected set
            {
                parent = value;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Height
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public TBlock Anchor(AnchorStyles anchorStyles)
        {
            innerBuilder.Anchor(anchorStyles);
            // A class cannot be cast straight to an unconstrained type parameter, so the cast goes
            // through the interface. At runtime it succeeds only if this object really is a
            // TBlock.
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock AnchorAll()
        {
            innerBuilder.AnchorAll();
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock AnchorAllButBottom()
        {
            innerBuilder.AnchorAllButBottom();
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Disable()
        {
            throw new NotSupportedException();
        }

        public TBlock Dock(DockStyle dockStyle)
        {
            innerBuilder.Dock(dockStyle);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        /// <summary>
        /// Passes the same depth on, so the block adds no indent level of its own to the dump.
        /// </summary>
        public void Dump(TextWriter writer, int depth)
        {
            innerBuilder.Dump(writer, depth);
        }

        public virtual TBuilder FindBuilder<TBuilder>(string id) where TBuilder : class, IBuilder
        {
            // A block has no id of its own, so only its inner builder is searched.
            return innerBuilder.FindBuilder<TBuilder>(id);
        }

        public TBlock Font(string familyName, float fontSize)
        {
            innerBuilder.Font(familyName, fontSize);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public virtual TBlock Hidden()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Implementations create their controls inside the given parent and assign InnerBuilder,
        /// which the forwarding methods rely on.
        /// </summary>
        public abstract void Deploy(IContainerControlBuilder parent);

        /// <summary>
        /// A null parent returns null. A parent of another type throws InvalidCastException.
        /// </summary>
        public TParent GetParent<TParent>() where TParent : ContainerControlBuilder
        {
            return (TParent)parent;
        }

        /// <summary>
        /// Empty hook that subclasses may override; StoreProperties below is its empty counterpart.
        /// </summary>
        public virtual void LoadProperties()
        {
        }

        public TBlock Location(int x, int y)
        {
            innerBuilder.Location(x, y);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Margin(int all)
        {
            innerBuilder.Margin(all);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Margin(int left, int top, int right, int bottom)
        {
            innerBuilder.Margin(left, top, right, bottom);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock OnLeave(EventHandler handler)
        {
            innerBuilder.OnLeave(handler);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock OnValidated(EventHandler handler)
        {
            innerBuilder.OnValidated(handler);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock OnValidating(CancelEventHandler handler)
        {
            innerBuilder.OnValidating(handler);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Padding(int all)
        {
            innerBuilder.Padding(all);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Padding(int left, int top, int right, int bottom)
        {
            innerBuilder.Padding(left, top, right, bottom);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Size(int width, int height)
        {
            innerBuilder.Size(width, height);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public virtual void StoreProperties()
        {
        }

        public virtual TBlock Text(string value)
        {
            innerBuilder.Text(value);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        public TBlock Tooltip(string value)
        {
            throw new NotSupportedException();
        }

        public virtual TBlock Visible()
        {
            throw new NotSupportedException();
        }

        public TBlock Width(int value)
        {
            innerBuilder.Width(value);
            return (TBlock)(IFluentControlBuilder<TBlock>)this;
        }

        /// <summary>
        /// Standard dispose pattern: managed cleanup runs through Dispose(true), and finalization
        /// is suppressed afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Counterpart of Deploy, called when the block is detached from a container.
        /// </summary>
        public abstract void Undeploy(IContainerControlBuilder parent);

        /// <summary>
        /// Gets or sets the inner builder.
        /// </summary>
        /// <value>The inner builder.</value>
        protected TInnerBuilder InnerBuilder
        {
            get
            {
                return innerBuilder;
            }

            set
            {
                innerBuilder = value;
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls no-ops. When called with disposing false, the
        /// inner builder is left alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Deterministically dispose of managed objects
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose managed objects.
                    innerBuilder.Dispose();
                }

                // Note disposing has been done.
                disposed = true;
            }
        }
    }
}
