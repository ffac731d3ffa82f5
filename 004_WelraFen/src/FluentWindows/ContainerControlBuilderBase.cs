/*
 * Supplies factory methods that each create a WinForms control, wrap it in the matching builder
 * and attach it through Add. Add first records the child through the abstract AddChild and then
 * calls the child's Deploy with this container. Remove undoes this: it calls Undeploy first, then
 * RemoveChild. Controls created from an id get the Name type name plus id, which is the form
 * GetControl searches for. Flow and table layout panels are created auto-sizing, and in debug mode
 * they get a coloured background so their bounds can be seen.
 */
namespace WelraFen.FluentWindows
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class ContainerControlBuilderBase<TContainerBuilder> : ControlBuilder<TContainerBuilder>, IContainerControlBuilder
        where TContainerBuilder : ContainerControlBuilderBase<TContainerBuilder>
    {
        /// <summary>
        /// The child is recorded before Deploy runs, so it is already in the child list while it
        /// deploys, and it stays there if Deploy throws.
        /// </summary>
        public TBuilder Add<TBuilder>(TBuilder builder) where TBuilder : IBuilder
        {
            this.AddChild(builder);

            builder.Deploy(this);
            return builder;
        }

        public ButtonBuilder AddButton(string id, string text, EventHandler clickEventHandler)
        {
            // The Name is built by ConstructControlId so that GetControl<Button>(id) can find it.
            // For example, id "Ok" gives "ButtonOk".
            var button = new Button { Name = ConstructControlId<Button>(id), Text = text };
            button.Click += new EventHandler(clickEventHandler);
            var builder = new ButtonBuilder(button);
            Add<ButtonBuilder>(builder);
            return builder;
        }

        public ComboBoxBuilder AddComboBox(string id)
        {
            var combo = new ComboBox { Name = ConstructControlId<ComboBox>(id) };
            var builder = new ComboBoxBuilder(combo);
            Add<ComboBoxBuilder>(builder);

            return builder;
        }

        /// <summary>
        /// Adds custom control to parent control.
        /// </summary>
        /// <param name="control">The control to add.</param>
        /// <returns>An instance of CommonControlBuilder that can be used to further configuration of the control.</returns>
        public CommonControlBuilder AddControl(Control control)
        {
            // No Name is assigned here, so the control keeps whatever Name the caller gave it.
            var builder = new CommonControlBuilder(control);
            Add(builder);
            return builder;
        }

        /// <summary>
        /// Clicking a button with a DialogResult on a form shown as a dialog closes the form with
        /// that result. No click handler is needed.
        /// </summary>
        public ButtonBuilder AddDialogButton(string id, string text, DialogResult dialogResult)
        {
            var button = new Button
                             {
                                 Name = ConstructControlId<Button>(id),
                                 Text = text,
                                 DialogResult = dialogResult
                             };
            var builder = new ButtonBuilder(button);
            Add<ButtonBuilder>(builder);
            return builder;
        }

        /// <summary>
        /// Creates new drop down list builder. Customization of ControlBuilder.DropDownStyle property is required to complete initialization,
        /// usually DropDownStyle = ComboBoxStyle.DropDownList.
        /// </summary>
        /// <param name="id">The control ID.</param>
        /// <typeparam name="TElement">Type being the element of the collection of possible values.</typeparam>
        /// <returns>An instance of configured ControlBuilder.</returns>
        public DropDownListBuilder<TElement> AddDropDownList<TElement>(string id)
        {
            var combo = new ComboBox { Name = ConstructControlId<ComboBox>(id) };
            var builder = new DropDownListBuilder<TElement>(combo);
            Add<DropDownListBuilder<TElement>>(builder);

            return builder;
        }

        public FlowLayoutPanelBuilder AddFlowLayoutPanel(DockStyle style, FlowDirection flowDirection)
        {
            // GrowAndShrink lets the panel fit its contents in both directions, unlike AddPanel,
            // which sets only Dock.
            var panel = new FlowLayoutPanel
                            {
                                Dock = style,
                                FlowDirection = flowDirection,
                                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                                AutoSize = true
                            };
            // The background colour only makes the panel bounds visible while debugging; it has no
            // effect on layout.
            if (DebugMode)
            {
                panel.BackColor = Color.AliceBlue;
            }

            var builder = new FlowLayoutPanelBuilder(panel);
            Add<FlowLayoutPanelBuilder>(builder);

            return builder;
        }

        public LabelBuilder AddLabel(string text)
        {
            // Labels get no Name, so GetControl cannot reach them by id; callers keep the returned
            // builder instead.
            var label = new Label { Text = text, AutoSize = true };
            var builder = new LabelBuilder(label);
            Add<LabelBuilder>(builder);
            return builder;
        }

        public LabelBuilder AddLinkLabel(string text)
        {
            // LinkLabel derives from Label, so it can be wrapped by LabelBuilder like a plain
            // label.
            var linkLabel = new LinkLabel { Text = text, AutoSize = true };
            var builder = new LabelBuilder(linkLabel);
            Add<LabelBuilder>(builder);
            return builder;
        }

        public ListViewBuilder<TElement> AddListView<TElement>(string id)
        {
            // Details view is set so that the list shows columns rather than icons.
            var listView = new ListView { Name = ConstructControlId<ListView>(id), View = View.Details };
            var builder = new ListViewBuilder<TElement>(listView);
            Add<ListViewBuilder<TElement>>(builder);
            return builder;
        }

        /// <summary>
        /// Adds the menu strip.
        /// </summary>
        /// <returns>Constructed MenuStripBuilder instance.</returns>
        public virtual MenuStripBuilder AddMenuStrip()
        {
            // The menu strip gets no Name. Like AddWebBrowser, it takes no id.
            var menuStrip = new MenuStrip();
            var builder = new MenuStripBuilder(menuStrip);
            Add<MenuStripBuilder>(builder);
            return builder;
        }

        public PanelBuilder AddPanel(DockStyle dockStyle)
        {
            var panel = new Panel { Dock = dockStyle };
            var builder = new PanelBuilder(panel);
            Add<PanelBuilder>(builder);
            return builder;
        }

        /// <summary>
        /// Adds a picture box that stretches its image.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>CommonControlBuilder instance.</returns>
        public CommonControlBuilder AddPictureBox(string id)
        {
            var pictureBox = new PictureBox
                                 {
                                     Name = ConstructControlId<PictureBox>(id),
                                     SizeMode = PictureBoxSizeMode.StretchImage
                                 };
            var builder = new CommonControlBuilder(pictureBox);
            Add<CommonControlBuilder>(builder);
            return builder;
        }

        public RichTextBoxBuilder AddRichTextBox(string id)
        {
            var textBox = new RichTextBox { Name = ConstructControlId<RichTextBox>(id) };
            var builder = new RichTextBoxBuilder(textBox);
            Add<RichTextBoxBuilder>(builder);
            return builder;
        }

        public SplitContainerBuilder AddSplitContainer(string id, Orientation orientation)
        {
            var splitContainer = new SplitContainer
            {
                Name = ConstructControlId<SplitContainer>(id),
                Orientation = orientation
            };
            var builder = new SplitContainerBuilder(splitContainer);
            Add<SplitContainerBuilder>(builder);
            return builder;
        }

        public TabControlBuilder AddTabControl(string id)
        {
            var tabControl = new TabControl { Name = ConstructControlId<TabControl>(id) };
            var builder = new TabControlBuilder(tabControl);
            Add<TabControlBuilder>(builder);
            return builder;
        }

        public TableLayoutPanelBuilder AddTableLayoutPanel(DockStyle style, int cols, int rows)
        {
            // The column and row counts are fixed here. Auto-sizing and the debug colour follow
            // the same rules as AddFlowLayoutPanel.
            var panel = new TableLayoutPanel
                            {
                                Dock = style,
                                ColumnCount = cols,
                                RowCount = rows,
                                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                                AutoSize = true
                            };

            if (DebugMode)
            {
                panel.BackColor = Color.AliceBlue;
            }

            var builder = new TableLayoutPanelBuilder(panel);
            Add<TableLayoutPanelBuilder>(builder);

            return builder;
        }

        /// <summary>
        /// Adds a text box.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>TextBoxBuilder instance.</returns>
        public TextBoxBuilder AddTextBox(string id)
        {
            var textBox = new TextBox { Name = ConstructControlId<TextBox>(id) };
            var builder = new TextBoxBuilder(textBox);
            Add<TextBoxBuilder>(builder);
            return builder;
        }

        public WebBrowserBuilder AddWebBrowser()
        {
            var webBrowser = new WebBrowser();
            var builder = new WebBrowserBuilder(webBrowser);
            Add<WebBrowserBuilder>(builder);
            return builder;
        }

        /// <summary>
        /// Detaches the specified builder from this control.
        /// </summary>
        /// <param name="builder">The builder.</param>
        /// <returns>Self.</returns>
        public TContainerBuilder Remove(IBuilder builder)
        {
            // Undeploy runs while the builder is still a recorded child. The builder is detached
            // but not disposed, so the caller still owns it.
            builder.Undeploy(this);
            this.RemoveChild(builder);
            return (TContainerBuilder)this;
        }

        /// <summary>
        /// Gets the control with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <typeparam name="T">The type of the control.</typeparam>
        /// <returns>The control with the specified id.</returns>
        public abstract T GetControl<T>(string id) where T : Control;

        public abstract void AddChildControl(Control controlToAdd);

        public abstract void RemoveChildControl(Control control);

        protected ContainerControlBuilderBase(Control control)
            : base(control)
        {
        }

        /// <summary>
        /// Lets the parent be set at construction, so DebugMode and OwnerForm resolve through it
        /// straight away.
        /// </summary>
        protected ContainerControlBuilderBase(Control control, IBuilder parent)
            : base(control)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Prefixes the id with the control type name, so the same id used for two types gives
        /// distinct names. For example, id "Name" gives "TextBoxName" and "ComboBoxName". A null id
        /// formats as an empty string, leaving just the type name.
        /// </summary>
        protected static string ConstructControlId<T>(string id) where T : Control
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", typeof(T).Name, id);
        }

        /// <summary>
        /// Implementations record or drop a child builder; Add and Remove call these before or
        /// after Deploy and Undeploy.
        /// </summary>
        protected abstract void AddChild(IBuilder child);

        protected abstract void RemoveChild(IBuilder builder);
    }
}
