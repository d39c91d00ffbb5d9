/*
 * Puts a uDigitalCounter segmented display into the designer. SBDigitalCounter builds the control
 * and hands it, with a new SBPortlet, to SB_DigitalCounter, which becomes its DataContext.
 * SB_DigitalCounter keeps the counter's settings in a private struct and exposes them as
 * property-grid properties that raise change notices. It binds each of these to a dependency
 * property of the control, so editing a property or receiving data redraws the display. UpdateData
 * fills the shown text from the first cell of the element's data table.
 */
using System.Data;
using System.Windows;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.ComponentModel;
using System.Windows.Controls.WpfPropertyGrid;
using Infragistics.Controls.Charts;
using System;
using System.Windows.Resources;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// 디지털카운터 SBControl 개체
    /// </summary>
    public class SBDigitalCounter : SBBaseControl
    {
        /// <summary>
        /// DigitalCounter 元件物件
        /// </summary>
        public uDigitalCounter cCounter;

        /// <summary>
        /// Created per counter and passed to the property object; no other member here uses it.
        /// </summary>
        SBPortlet cSBPortlet;
        
        /// <summary>
        /// 디지털카운터 SBControl 개체를 초기화합니다.
        /// </summary>
        public SBDigitalCounter()
        {
           cCounter =  new uDigitalCounter();
           BasePropertyClone(cCounter);

           cSBPortlet = new SBPortlet();
           // Created after the base properties are cloned onto the counter, and before it becomes
           // the DataContext and BasePropertyBinding runs.
           DsnProperty = new SB_DigitalCounter(this, cCounter, cSBPortlet);

           this.DataContext = DsnProperty;

           BasePropertyBinding(cCounter);
        }

        /// <summary>
        /// DsnProperty 속성을 반환합니다.
        /// </summary>
        public SB_DigitalCounter DsnPropertyEx
        {
            get { return DsnProperty as SB_DigitalCounter; }
        }
    }

    /// <summary>
    /// DigitalCounter SBElement 元件
    /// </summary>
    public class SB_DigitalCounter : SB_Portlet, ISBControlDataSet
    {
        /// <summary>
        /// DigitalCounter 元件物件
        /// </summary>
        uDigitalCounter cCounter;

        /// <summary>
        /// Backing store for the bound properties; being a struct, the field always holds a value
        /// and is never null.
        /// </summary>
        struct Variables
        {
            internal SegmentMode CounterSegmentMode;
            internal int CounterDigits;
            internal string CounterText;
            internal System.Windows.Media.Brush CounterTextForeground;
            internal System.Windows.Media.Brush CounterTextForegroundUnlit;

            /// <summary>
            /// Starts in seven-segment mode showing 0, and copies Digits and both text brushes from
            /// the control so the bound properties begin with the control's own look.
            /// </summary>
            public Variables(uDigitalCounter cCounter)
            {
                CounterSegmentMode = SegmentMode.Seven;
                CounterDigits = cCounter.Digits;
                CounterText = "0";
                CounterTextForeground = cCounter.TextForeground;
                CounterTextForegroundUnlit = cCounter.TextForegroundUnlit;
            }
        }
        
        Variables variables;

        /// <summary>
        /// 元件屬性類別構建子
        /// </summary>
        /// <param name="baseControl">呼叫者元件物件</param>
        /// <param name="targetElement">DigitalCounter 元件物件</param>
        /// <param name="cSBPortlet">Portlet 物件</param>
        public SB_DigitalCounter(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            // The element is read as a uDigitalCounter; the Variables constructor reads its Digits
            // and brushes right after this line.
            cCounter = targetElement as uDigitalCounter;
            variables = new Variables(cCounter);
            // Variables is filled first, so the bindings set here start from the copied defaults
            // rather than a zeroed struct.
            ThisApplyBindings();

            ToolName = "DigitalCounter";
            base.PropertyChanged += new PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);

            this.ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }

        /// <summary>
        /// Rebinding runs the base bindings first, then attaches the five counter bindings again.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        /// <summary>
        /// Each call links one property of this object, by its name as a string, to a dependency
        /// property of the counter; renaming a property means renaming it in this string and in its
        /// NotifyPropertyChanged call too.
        /// </summary>
        void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cCounter, XamSegmentedDisplay.SegmentModeProperty, this, "CounterSegmentMode");
            DsnBinding.SetBinding(cCounter, XamSegmentedDisplay.DigitsProperty, this, "CounterDigits");
            DsnBinding.SetBinding(cCounter, uDigitalCounter.DataValueProperty, this, "CounterText");
            DsnBinding.SetBinding(cCounter, XamSegmentedDisplay.TextForegroundProperty, this, "CounterTextForeground");
            DsnBinding.SetBinding(cCounter, XamSegmentedDisplay.TextForegroundUnlitProperty, this, "CounterTextForegroundUnlit");
        }

        void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
            }
        }

        /// <summary>
        /// Shows the first column of the first row as text. A first cell of 1234 sets CounterText
        /// to "1234", and a DBNull cell gives an empty string. A null table, or one with no rows or
        /// no columns, sets CounterText to null.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            DataTable dt = ElementWorkerData.GetDataTable();

            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0 )
            {
                CounterText = Convert.ToString(dt.Rows[0][0]);
            }
            else
            {
                CounterText = null;
            }
        }

        #region Properties

        /// <summary>
        /// Overridden only to show StyleName in the grid with the counter's own style editor.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBDigitalCounter))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        /// <summary>
        /// Digit 모드속성을 설정하거나 가져옵니다.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitMode")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(100)]
        [DisplayName("SegmentMode")]
        public SegmentMode CounterSegmentMode
        {
            get { return variables.CounterSegmentMode; }
            set
            {
                variables.CounterSegmentMode = value;
                NotifyPropertyChanged("CounterSegmentMode");
            }
        }

        /// <summary>
        /// Digit 자릿수 속성을 설정하거나 가져옵니다.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitNumber")]
        [PropertyOrder(101)]
        [ValidationAttribute("MinValue=1;MaxValue=100")]
        [DisplayName("Digits")]
        public int CounterDigits
        {
            get { return variables.CounterDigits; }
            set
            {
                variables.CounterDigits = value;
                NotifyPropertyChanged("CounterDigits");
            }
        }

        /// <summary>
        /// Text 속성을 설정하거나 가져옵니다.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_Text")]
        [PropertyOrder(102)]
        [ValidationAttribute("MinLen=1;MaxLen=100")]
        [DisplayName("Text")]
        public string CounterText
        {
            get { return variables.CounterText; }
            set
            {
                // The change notice lets the binding carry the new text to the counter's
                // DataValueProperty.
                variables.CounterText = value;
                NotifyPropertyChanged("CounterText");
            }
        }

        /// <summary>
        /// 숫자 TextForeground 속성을 설정하거나 가져옵니다.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitFgColor")]
        [PropertyOrder(103)]
        [DisplayName("Foreground")]
        public Brush CounterTextForeground
        {
            get { return variables.CounterTextForeground; }
            set
            {
                variables.CounterTextForeground = value;
                NotifyPropertyChanged("CounterTextForeground");
            }
        }

        /// <summary>
        /// 숫자 TextForegroundUnlit 속성을 설정하거나 가져옵니다.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Counter_DigitBgColor")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(104)]
        [DisplayName("ForegroundUnlit")]
        public Brush CounterTextForegroundUnlit
        {
            get { return variables.CounterTextForegroundUnlit; }
            set
            {
                variables.CounterTextForegroundUnlit = value;
                NotifyPropertyChanged("CounterTextForegroundUnlit");
            }
        }

        /// <summary>
        /// These four are hidden from the property grid and are plain auto-properties that are not
        /// bound to the counter.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        public Brush Foreground { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public FontSet FontSet { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public VerticalAlignment VerticalContentAlignment { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        /// <summary>
        /// Builds a new visual from the VisualProperty_DataColumnOnly template in application
        /// resources on each call.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate datatemplate = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;

            return datatemplate.LoadContent() as Visual;
        }
                
        #endregion

    }
}
