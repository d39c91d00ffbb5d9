/*
 * Provides the designer's rectangle element. SBRectangle places a uRectangle directly in its
 * Content and attaches an SB_Rectangle property object. That object binds Text, RadiusX and
 * RadiusY onto the shape and inherits the shape's other bindable values from
 * SBBindingSources.ShapeSource. Like the data label, the rectangle declares single-column data
 * and, on UpdateData, shows the first cell of its data table as its text. The line-join and
 * line-cap properties are kept hidden from the grid.
 */
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media;
using System.Windows.Shapes;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.ComponentModel;
using System.Windows;
using System.Data;
using System.Windows.Media.Effects;


using System.Windows.Media.Animation;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.SB.Biz;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBRectangle :SBBaseControl
    {
        public uRectangle cShape;
        public SB_Rectangle DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_Rectangle;
            }
        }

        public SBRectangle()
        {
          cShape = new uRectangle();
          // The shape is the control's content, so it is what the canvas shows.
          Content = cShape;
          BasePropertyClone(cShape);
          // The property object needs the shape, and DataContext and BasePropertyBinding need the
          // property object, so this order is required.
          DsnProperty = new SB_Rectangle(this,cShape);
          this.DataContext = DsnProperty;
          BasePropertyBinding(cShape);
          // Zero padding lets the shape fill the whole control.
          this.Padding = new Thickness(0);
        }
    }

   public class SB_Rectangle : SBBindingSources.ShapeSource, ISBControlDataSet
   {
        #region 멤버필드...
        /// <summary>
        /// Initialized at its declaration, which C# runs before the base constructor, so the
        /// defaults are already in place during base construction.
        /// </summary>
        private Variables variables = new Variables(true);
      #endregion

        #region Region...
        public SB_Rectangle(SBBaseControl sbBaseControl,uRectangle cShape)
            : base(sbBaseControl,cShape)
        {
            ToolName = "Rectangle";
            ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
            // Binds at once, so the shape shows the defaults: no text and both radii at 0.
            ThisApplyBindings();
        }

        
        /// <summary>
        /// 엘리먼트 실행시 바인딩 처리
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            DataTable dt = ElementWorkerData.GetDataTable();
            // As with the data label, only cell [0][0] is used, and a null or empty table leaves
            // Text unchanged; a table whose first row starts with "Total" sets Text to "Total".
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                Text = dt.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// 에디터상에서 엘리먼트 기본적인 바인딩 처리
        /// </summary>
        public override void ApplyBindings()
        {
            // Base shape bindings are applied first, then the text and the corner radii.
            base.ApplyBindings();
            ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            // Text is bound through uShape.TextProperty, while the radii use properties declared
            // on uRectangle.
            DsnBinding.SetBinding(cShape, uShape.TextProperty, this, "Text");
            DsnBinding.SetBinding(cShape, uRectangle.RadiusXProperty, this, "RadiusX");
            DsnBinding.SetBinding(cShape, uRectangle.RadiusYProperty, this, "RadiusY");

        }

        #endregion

        #region 엘리먼트 공통
        /// <summary>
        /// 엘리먼트 기본 정보 존재
        /// </summary>
        [Browsable(true)]
        [PropertyIgnoreAttribute(false)]
        public new SBPropertyData Data
        {
            // Shows the inherited Data in the grid through new attributes; reads and writes go to
            // base.Data.
            get { return base.Data; }
            set { base.Data = value; }
        }


        /// <summary>
        /// Style
        /// </summary>
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBRectangle))]
        [Browsable(true)]
        public override string StyleName
        {
            // Passes straight through to base.StyleName; only the PropertyEditor attribute is
            // rectangle-specific.
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        #endregion

        #region Property

        /// <summary>
        /// Bound to the shape's text; its value is also replaced whenever UpdateData finds a table
        /// cell.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_Text")]
        [PropertyOrder(201)]
        [ValidationAttribute("MaxLen=1024")]
        /// <summary>
        /// 사각형 내부 Text
        /// </summary>
        public string Text
        {
            get { return this.variables.Text; }
            set
            {
                this.variables.Text = value;
                NotifyPropertyChanged("Text");
            }
        }
        /// <summary>
        /// Horizontal corner radius bound to uRectangle.RadiusXProperty; it starts at 0.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Rectangle_RadisuX")]
        [PropertyOrder(121)]
        [ValidationAttribute("MinValue=0;MaxValue=2048;NaN")]
        /// <summary>
        /// 모서리의 둥근정도 X값
        /// </summary>
        public double RadiusX
        {
            get { return this.variables.RadiusX; }
            set
            {
                this.variables.RadiusX = value;
                NotifyPropertyChanged("RadiusX");
            }
        }

        /// <summary>
        /// Vertical corner radius bound to uRectangle.RadiusYProperty; it starts at 0.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Rectangle_RadisuY")]
        [PropertyOrder(122)]
        [ValidationAttribute("MinValue=0;MaxValue=1080;NaN")]
        /// <summary>
        /// 모서리의 둥근정도 Y값
        /// </summary>
        public double RadiusY
        {
            get { return this.variables.RadiusY; }
            set
            {
                this.variables.RadiusY = value;
                NotifyPropertyChanged("RadiusY");
            }
        }

        /// <summary>
        /// This property and the three cap properties below are hidden from the grid and are plain
        /// auto-properties with no binding to the shape here.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 선 모서리의 모양
        /// </summary>
        public PenLineJoin StrokeLineJoin { get; set; }


        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// Dash 처리된 선 모서리의 모양
        /// </summary>
        public PenLineCap StrokeDashCap { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 선 시작 부분의 모양
        /// </summary>
        public PenLineCap StrokeStartLineCap { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 선 끝 부분의 모양
        /// </summary>
        public PenLineCap StrokeEndLineCap { get; set; }


        #endregion


        #region Method

        /// <summary>
        /// Uses the same editor template as the data label; the resource must be a DataTemplate.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate dt = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return dt.LoadContent() as Visual;
        }
        #endregion
        #region 내부클래스
        /// <summary>
        /// Backing store for Text and the radii, starting with no text and zero radii.
        /// </summary>
        private struct Variables
        {
            internal string Text;
            internal double RadiusX;
            internal double RadiusY;

            /// <summary>
            /// 초기화
            /// </summary>
            public Variables(bool p)
            {
                Text = null;
                RadiusX = 0;
                RadiusY = 0;
            }
        }
        #endregion
   }
}
