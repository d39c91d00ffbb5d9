/*
 * Provides the designer's text elements. SBLabel hosts a uLabel and, once SetPropertyType is
 * called, attaches one of four property objects: SB_Label or its subclasses SB_Header, SB_Body and
 * SB_DataLabel, all of which bind Text and CornerRadius onto the label. The subclasses differ in
 * tool name, starting text and style editor, and SB_DataLabel also fills Text from the first cell
 * of its data table when UpdateData runs. Until SetPropertyType runs, the constructor has created
 * no property object, set no DataContext and applied no base property binding.
 */
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media;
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
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBLabel : SBBaseControl
    {
        public uLabel cLabel;
        SBPortlet cSBPortlet;

        /// <summary>
        /// Chooses which property object SetPropertyType creates for the shared uLabel.
        /// </summary>
        public enum emPropertyType
        {
            Label,
            Header,
            Body,
            DataLabel
        }
        /// <summary>
        /// Null unless DsnProperty is an SB_Label; all four types created by SetPropertyType
        /// qualify.
        /// </summary>
        public SB_Label DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_Label;
            }
        }

        /// <summary>
        /// No property object is created here; the caller decides the element kind through
        /// SetPropertyType.
        /// </summary>
        public SBLabel()
        {
            cLabel = new uLabel();
            BasePropertyClone(cLabel);

            cSBPortlet = new SBPortlet();
        }

        /// <summary>
        /// Must be called after construction. Each branch passes the same uLabel and SBPortlet, and
        /// DataContext and the base binding are applied afterwards so they see the new object. A
        /// value outside the four cases leaves DsnProperty as it was but still rebinds.
        /// </summary>
        public void SetPropertyType(emPropertyType ToolType)
        {
            if (ToolType == emPropertyType.Label)
                DsnProperty = new SB_Label(this, cLabel, cSBPortlet);
            else if (ToolType == emPropertyType.Header)
                DsnProperty = new SB_Header(this, cLabel, cSBPortlet);
            else if (ToolType == emPropertyType.Body)
                DsnProperty = new SB_Body(this, cLabel, cSBPortlet);
            else if (ToolType == emPropertyType.DataLabel)
                DsnProperty = new SB_DataLabel(this, cLabel, cSBPortlet);

           
            this.DataContext = DsnProperty;
            BasePropertyBinding(cLabel);
        }
    }

    public class SB_Label : SB_Portlet
    {
        internal uLabel cLabel;
        private Variables variables;
        #region 생성자...
        public SB_Label(SBBaseControl baseControl, uLabel cLabel,SBPortlet cSBPortlet) : base(baseControl,cLabel,cSBPortlet)
        {
            this.cLabel = cLabel;
            variables = new Variables(true);
            ThisApplyBindings();
            ToolName = "Label";
            // Text starts as the tool name, so a new label shows "Label"; subclass constructors
            // run after this one and overwrite both values.
            Text = ToolName;
        }
        #endregion

        #region 메서드

        /// <summary>
        /// 에디터상에서 엘리먼트 기본적인 바인딩 처리
        /// </summary>
        public override void ApplyBindings()
        {
            // Base bindings are applied first, then Text and CornerRadius.
            base.ApplyBindings();
            ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cLabel, uLabel.TextProperty, this, "Text");
            DsnBinding.SetBinding(cLabel, uLabel.CornerRadiusProperty, this, "CornerRadius");
        }

        #endregion

        #region 엘리먼트 공통
        /// <summary>
        /// Hidden from the grid for plain labels; SB_DataLabel shows it again.
        /// </summary>
        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public override SBPropertyData Data
        {
            get;
            set;
        }


         /// <summary>
        /// Style
        /// </summary>
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBLabel))]
        [Browsable(true)]
        public override string StyleName
        {
            // Passes straight through to base.StyleName; only the PropertyEditor attribute is
            // label-specific.
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        #endregion


        #region Property
       [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(100)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_Text")]
        [ValidationAttribute("MaxLen=1024")]
        /// <summary>
        /// onLabel 내부 Text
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
        /// A Thickness bound to uLabel.CornerRadiusProperty; it starts at 0 on every side.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Appearance")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_CornerRadius")]
        [ValidationAttribute("MinValue=0;MaxValue=1080")]
        [PropertyOrder(200)]
        public Thickness CornerRadius
        {
            get { return variables.CornerRadius; }
            set
            {
                variables.CornerRadius = value;
                NotifyPropertyChanged("CornerRadius");
            }
        }

        #endregion

        /// <summary>
        /// Returns ToolName, so each subclass answers with the name its constructor set, for
        /// example "Header".
        /// </summary>
        public override string GetPropertyName()
        {
            return ToolName;
        }

        #region 내부클래스
        private struct Variables
        {
            internal string Text;
            internal Thickness CornerRadius;
            /// <summary>
            /// 초기화
            /// </summary>
            public Variables(bool p)
            {
                Text = null;
                CornerRadius = new Thickness(0);
            }
        }
        #endregion
    }

    /// <summary>
    /// Header variant: it has the same bindings as SB_Label, with its own tool name, starting text
    /// and style editor.
    /// </summary>
    public class SB_Header : SB_Label
    {
        public SB_Header(SBBaseControl baseControl, uLabel cLabel,SBPortlet cSBPortlet)
            : base(baseControl, cLabel, cSBPortlet)
        {
            ToolName = "Header";
            // Overwrites the "Label" text set by the base constructor.
            Text = ToolName;
        }

        [PropertyEditor(typeof(SBHeader))]
        [Browsable(true)]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }
    }

    public class SB_Body : SB_Label
    {
        public SB_Body(SBBaseControl baseControl, uLabel cLabel, SBPortlet cSBPortlet)
            : base(baseControl, cLabel, cSBPortlet)
        {
            ToolName = "Body";
            // Body starts with no text, replacing the "Label" text set by the base constructor.
            Text = null;
        }

        [Browsable(true)]
        [PropertyEditor(typeof(SBBody))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }
    }

    /// <summary>
    /// Data-bound variant: it declares single-column data and shows one value from the element's
    /// data table.
    /// </summary>
    public class SB_DataLabel : SB_Label, ISBControlDataSet
    {
        public SB_DataLabel(SBBaseControl baseControl, uLabel cLabel, SBPortlet cSBPortlet)
            : base(baseControl, cLabel, cSBPortlet)
        {
            ToolName = "DataLabel";
            Text = ToolName;
            ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }

        /// <summary>
        /// 엘리먼트 실행시 바인딩 처리
        /// </summary>
        public override void UpdateData()
        {
            // The base update runs first; the text is then taken from ElementWorkerData's table.
            base.UpdateData();
            DataTable dt = ElementWorkerData.GetDataTable();
            // Only the first column of the first row is used, and a null table, no rows or no
            // columns leave Text as it was. For rows ["120","x"] and ["80","y"], Text becomes
            // "120"; a DBNull cell gives an empty string.
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                Text = dt.Rows[0][0].ToString();
            }
        }

         /// <summary>
         /// Declared with new so this type carries attributes that show Data in the grid, while
         /// reads and writes still go to the inherited Data.
         /// </summary>
         [Browsable(true)]
        [PropertyIgnoreAttribute(false)]
        public new SBPropertyData Data
        {
            get { return base.Data; }
            set { base.Data = value; }
        }

         [Browsable(true)]
        [PropertyEditor(typeof(SBDataLabel))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        /// <summary>
        /// Builds the data-column editor from an application resource, which must exist and be a
        /// DataTemplate; each call creates a fresh visual tree from the template.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate dt = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return dt.LoadContent() as Visual;
        }
    }

    
}
