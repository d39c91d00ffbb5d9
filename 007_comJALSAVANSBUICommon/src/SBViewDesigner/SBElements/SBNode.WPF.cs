/*
 * SBNode is a designer control that shows a node shape, and SB_Node is its property object. The
 * SBNode constructor creates the uNode and a portlet, wraps them in an SB_Node that becomes the
 * DataContext, and on the first Loaded fills in a default image when none is set. SB_Node keeps
 * the image name, its layout and the brush built from them in a Variables struct; a change to
 * NodeIamge rebuilds an ImageBrush later on the dispatcher, a layout change is applied to the
 * current brush, and NodeBrush is bound to the uNode.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.Controls.UIDesigner;
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;
    using WpfPropertyGrid = System.Windows.Controls.WpfPropertyGrid;

    /// <summary>
    /// SBNode 클래스 입니다.
    /// </summary>
    public class SBNode : SBBaseControl
    {
        public uNode cNode;
        private SBPortlet cSBPortlet;

        /// <summary>
        /// Null if DsnProperty was replaced by anything other than an SB_Node.
        /// </summary>
        public SB_Node DsnPropertyEx
        {
            get { return DsnProperty as SB_Node; }
        }

        public SBNode()
        {
            cNode = new uNode();
            this.BasePropertyClone(cNode);
            cSBPortlet = new SBPortlet();
            DsnProperty = new SB_Node(this, cNode, cSBPortlet);
            this.DataContext = DsnProperty;
            this.BasePropertyBinding(cNode);
            // Loaded is raised again each time the control re-enters the visual tree, so the
            // handler removes itself on first use.
            this.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(SBNode_Loaded));
        }

        private void SBNode_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing here means an image cleared later is not refilled by a later load.
            this.Loaded -= SBNode_Loaded;
            if (TypeHelper.IsNullEmpty(this.DsnPropertyEx.NodeIamge))
            {
                // The default is looked up by the property object's runtime type name, SB_Node
                // here, and the Node key; an empty result leaves the image unset.
                string source = SBViewHelper.GetDefaultImage(this.DsnPropertyEx.GetType().Name, "Node");
                if (!TypeHelper.IsNullEmpty(source))
                {
                    this.DsnPropertyEx.NodeIamge = source;
                }
            }
        }

    }

    /// <summary>
    /// SBNode 클래스 입니다.
    /// </summary>
    public partial class SB_Node : SB_Portlet, ISBControlDataSet
    {
        private uNode cNode;
        private Variables variables;
        private struct Variables
        {
            internal string NodeIamge;
            internal ImageLayout NodeIamgeLayout;
            internal System.Windows.Media.Brush NodeBrush;

            public Variables(bool p)
            {
                this.NodeIamge = null;
                this.NodeIamgeLayout = ImageLayout.UniformToFill;
                this.NodeBrush = null;
            }
        }

        public SB_Node(SBBaseControl baseControl, uNode cNode, SBPortlet cSBPortlet)
            : base(baseControl, cNode, cSBPortlet)
        {
            this.cNode = cNode;
            // Variables starts with no image, no brush and the UniformToFill layout.
            this.variables = new Variables(true);

            this.ThisApplyBindings();

            this.ToolName = "Node";

            this.PropertyChanged += new PropertyChangedEventHandler(SB_Node_PropertyChanged);

            // PortletVisible is set after the handler is attached; the handler acts only on
            // NodeIamge and NodeIamgeLayout.
            this.PortletVisible = true;
        }

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cNode, uNode.NodeBrushProperty, this, "NodeBrush");
        }

        void SB_Node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("NodeIamge"))
            {
                // The brush is built at Loaded priority through BeginInvoke, so right after
                // NodeIamge is set NodeBrush still holds the old brush.
                this.Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    // A null or empty name clears the brush instead of loading a file.
                    if (TypeHelper.IsNullEmpty(this.NodeIamge))
                    {
                        this.NodeBrush = null;
                        return;
                    }

                    ImageBrush objBrush = new ImageBrush();
                    // The file is taken from the Common folder under ImageManager.LocalPath, so a
                    // name such as server.png becomes LocalPath followed by Common\server.png.
                    string path = ImageManager.LocalPath + "Common\\" + this.NodeIamge;
                    var source = ConvertHelper.PathToImageSource(path, false);
                    RenderOptions.SetBitmapScalingMode(source, BitmapScalingMode.LowQuality);
                    objBrush.ImageSource = source;
                    // The current layout is applied to each new brush, so a layout chosen before
                    // the image still takes effect.
                    UIDesignerHelper.SetImageLayout(objBrush, this.NodeIamgeLayout);
                    this.NodeBrush = objBrush;
                    return;
                }), DispatcherPriority.Loaded);
            }
            else if (e.PropertyName.Equals("NodeIamgeLayout"))
            {
                // A layout change re-lays the existing brush only; NodeBrush is not rebuilt.
                UIDesignerHelper.SetImageLayout(this.NodeBrush as ImageBrush, this.NodeIamgeLayout);
            }
        }
    }

    /// <summary>
    /// SB_Node관련 확장을 지원합니다.
    /// </summary>
    public partial class SB_Node
    {

        [WpfPropertyGrid.PropertyEditorAttribute(typeof(Class.PropertyEditors.ElementStyle.SBNode))]
        [Browsable(true)]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        /// <summary>
        /// Node의 이미지파일을 지원합니다.
        /// </summary>
        [WpfPropertyGrid.PropertyEditor(typeof(ViewDialogEditorImageSelector))]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Node_Image")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DisplayName("NodeImage")]
        [WpfPropertyGrid.PropertyOrder(100)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public string NodeIamge
        {
            get { return this.variables.NodeIamge; }
            set
            {
                variables.NodeIamge = value;
                this.NotifyPropertyChanged("NodeIamge");
            }
        }

        /// <summary>
        /// NodeIamge의 배치방법을 지원합니다.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Node_ImageLayout")]
        [DisplayName("NodeImageLayout")]
        [WpfPropertyGrid.PropertyOrder(101)]
        public ImageLayout NodeIamgeLayout
        {
            get { return this.variables.NodeIamgeLayout; }
            set
            {
                variables.NodeIamgeLayout = value;
                this.NotifyPropertyChanged("NodeIamgeLayout");
            }
        }

        /// <summary>
        /// 이미지의 Brush의 지원합니다.
        /// </summary>
        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public Brush NodeBrush
        {
            get { return this.variables.NodeBrush; }
            set
            {
                variables.NodeBrush = value;
                this.NotifyPropertyChanged("NodeBrush");
            }
        }

        /// <summary>
        /// These four are plain auto-properties hidden from the grid, not stored in Variables and
        /// not bound here.
        /// </summary>
        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public Brush Foreground { get; set; }

        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public com.JALSAVAN.WPF.AppCore.Class.FontSet FontSet { get; set; }

        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public VerticalAlignment VerticalContentAlignment { get; set; }

        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        /// <summary>
        /// Nodes supply no visual for their data property; callers receive null.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            return null;
        }

    }
}
