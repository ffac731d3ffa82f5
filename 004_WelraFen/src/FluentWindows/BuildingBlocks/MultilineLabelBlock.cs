namespace WelraFen.FluentWindows.BuildingBlocks
{
    using System;
    using log4net;

    /// <summary>
    /// Implements label (<see cref="System.Windows.Forms.Label" />) with proper size setting when Text spans multiple lines.
    /// </summary>
    /// <remarks>
    /// Automatic preferred height calculation does not work in all cases.
    /// Consider the following scenario:
    /// * Window size is 100x100 pixels.
    /// * Label is filling the whole window.
    /// * Label Text is 'X\r\nX\r\nX' (newlines make it span 3 lines)
    /// Actual label height is smaller than it's preferred height (window is 100px tall but 3 lines require about 110px to fill).
    /// This causes text to be snapped on the bottom.
    /// Setting AutoSize does not help either.
    /// This class solves this issue by using a FlowLayoutPanel to determine the actual label size.
    /// It uses two components:
    /// * FlowLayoutPanel (panelBuilder) - used to determine panel size
    /// * Label (labelBuilder) - displays text on the screen
    /// First, the panel size is determined automatically.
    /// Then the label, with AutoSize turned off, is added to the panel.
    /// </remarks>
    public class MultilineLabelBlock : BuildingBlockBase<MultilineLabelBlock, ContainerControlBuilder>
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MultilineLabelBlock));

        private readonly string text;

        private Action<LabelBuilder> labelBuilderAction;

        private Action<PanelBuilder> panelBuilderAction;

        private PanelBuilder panelBuilder;

        private LabelBuilder labelBuilder;

        public MultilineLabelBlock()
        {
        }

        public MultilineLabelBlock(string text)
        {
            this.text = text;
        }

        public bool IsVisible
        {
            get { return panelBuilder.Control.Visible; }
        }

        public override MultilineLabelBlock Hidden()
        {
            panelBuilder.Hidden();
            return this;
        }

        public override void Deploy(IContainerControlBuilder parent)
        {
            // The panel must exist before the label, because the label is added inside it and the
            // panel's auto-size works out the height the label gets.
            panelBuilder = parent.AddFlowLayoutPanel(System.Windows.Forms.DockStyle.Fill, System.Windows.Forms.FlowDirection.LeftToRight)
                            .AutoSize(System.Windows.Forms.AutoSizeMode.GrowAndShrink);
            InnerBuilder = panelBuilder;
            if (panelBuilderAction != null)
            {
                panelBuilderAction(panelBuilder);
            }

            // The label is added with its text, so its measured size stays when AutoSize is turned
            // off and the panel, not the label, decides the size.
            labelBuilder = panelBuilder.AddLabel(text)
                .AutoSize(false);
            // The custom action runs after AutoSize is turned off, so it can still change those
            // settings.
            if (labelBuilderAction != null)
            {
                labelBuilderAction(labelBuilder);
            }

            if (log.IsDebugEnabled)
            {
                var debugLabel = (System.Windows.Forms.Label)labelBuilder.Control;
                // Lets the logs compare actual and preferred height, which differ when the text
                // gets cut off.
                log.DebugFormat("label height={0}, preferred={1}", debugLabel.Height, debugLabel.PreferredHeight);
            }
        }

        public override MultilineLabelBlock Text(string value)
        {
            // Valid only after Deploy; before that labelBuilder is null.
            labelBuilder.Text(value);
            return this;
        }

        public MultilineLabelBlock LabelBuilderAction(Action<LabelBuilder> action)
        {
            labelBuilderAction = action;
            return this;
        }

        public MultilineLabelBlock PanelBuilderAction(Action<PanelBuilder> action)
        {
            panelBuilderAction = action;
            return this;
        }

        public override void Undeploy(IContainerControlBuilder parent)
        {
            panelBuilder.Dispose();
        }

        public override MultilineLabelBlock Visible()
        {
            panelBuilder.Visible();
            return this;
        }
    }
}
