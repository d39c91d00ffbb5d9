/*
 * Provides a designer element that scrolls text in a ticker inside a portlet frame. SBTicker
 * builds the ticker and the frame and hands them to SB_Ticker, which becomes its DsnProperty and
 * DataContext. SB_Ticker binds the ticker's content, direction and speed to its own settings and
 * switches animation off in design mode and on otherwise. It also starts or stops the ticker with
 * the element's work. When data arrives, UpdateData turns each row of the worker's table into a
 * colored ticker item.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Data;
using System.Windows.Automation;
using System.Windows.Documents;
using System.Windows.Media.Media3D;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.Biz;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Ticker 기능
    /// </summary>
    public class SBTicker : SBBaseControl
    {
        /// <summary>
        /// Public so that other code can reach the ticker; SB_Ticker drives its Items, bindings and
        /// animation.
        /// </summary>
        public uTicker cTicker;

        private SBPortlet cSBPortlet;

        public SB_Ticker DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_Ticker;
            }
        }

        public SBTicker()
        {
            cTicker = new uTicker();
            BasePropertyClone(cTicker);

            cSBPortlet = new SBPortlet();

            DsnProperty = new SB_Ticker(this, cTicker, cSBPortlet);
            DataContext = DsnProperty;
            // As in the media element, binding comes last, after DsnProperty and DataContext refer
            // to the new SB_Ticker.
            BasePropertyBinding(cTicker);
        }
    }

    /// <summary>
    /// 현황판 Ticker 속성 class
    /// </summary>
    public class SB_Ticker : SB_Portlet, ISBControlDataSet
    {
        private uTicker cTicker;
        private struct Variables
        {
            internal String Content;
            internal TickerDirection Direction;
            internal int Seconds;
            internal Brush DataColor;
            /// <summary>
            /// Seeds Direction and Seconds from the ticker's current values, so binding them next
            /// does not change its direction or speed. DataColor takes Foreground only when it is a
            /// SolidColorBrush and falls back to black otherwise.
            /// </summary>
            public Variables(uTicker cTicker)
                : this()
            {
                Content = null;
                Direction = cTicker.Direction;
                Seconds = cTicker.Seconds;
                if (cTicker.Foreground is SolidColorBrush)
                {
                    DataColor = (SolidColorBrush)cTicker.Foreground;
                }
                else
                {
                    DataColor = new SolidColorBrush(Colors.Black);
                }
            }
        }
        private Variables variables;

        private System.Collections.ObjectModel.ObservableCollection<uTickerItem> dataCollection;

        public SB_Ticker(SBBaseControl baseControl, uTicker cTicker, SBPortlet cSBPortlet)
            : base(baseControl, cTicker, cSBPortlet)
        {
            this.cTicker = cTicker;

            this.variables = new Variables(cTicker);

            // Bindings are made here so the ticker follows the settings from construction;
            // ApplyBindings repeats them after the base bindings are reapplied.
            ThisApplyBindings();

            ToolName = "Ticker";
            PropertyChanged += new PropertyChangedEventHandler(SB_Ticker_PropertyChanged);

            ElementDataType = DataManager.DATA_TYPE.Event;

            cTicker.DisplayChanged += new uTicker.DisplayChangedHandler(cTicker_DisplayChanged);

            // Starts the ticker with an empty collection; UpdateData later replaces this field
            // with a new collection each time.
            dataCollection = new System.Collections.ObjectModel.ObservableCollection<uTickerItem>();
            cTicker.Items = dataCollection;
        }

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        /// <summary>
        /// Binds Content, Direction and Seconds; DataColor is not bound and only reaches the ticker
        /// through the items built in UpdateData.
        /// </summary>
        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(this.cTicker, ContentControl.ContentProperty, this, "Content");
            DsnBinding.SetBinding(this.cTicker, uTicker.DirectionProperty, this, "Direction");
            DsnBinding.SetBinding(this.cTicker, uTicker.SecondsProperty, this, "Seconds");
        }

        /// <summary>
        /// Only Mode changes are handled. In design mode an empty Content gets placeholder text and
        /// animation stops; in any other mode animation runs. Setting Content here raises another
        /// PropertyChanged, which this handler ignores because its name is not "Mode".
        /// </summary>
        private void SB_Ticker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
                if (Mode == DsnElementMode.Design)
                {
                    if (Content.IsNullEmpty()) Content = "This is ticker message...";
                    cTicker.IsAnimationEnabled = false;
                }
                else
                {
                    cTicker.IsAnimationEnabled = true;
                }
            }
        }

        /// <summary>
        /// Returns early in design mode; the ticker moves only where the workers run.
        /// </summary>
        public override void StartWork()
        {
            if (Mode == DsnElementMode.Design) return;

            base.StartWork();
            // Start is queued on the ticker's dispatcher at Background priority instead of being
            // called directly, so it runs after pending higher-priority work such as layout and
            // rendering.
            cTicker.DispatcherBeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                cTicker.Start();
            }));
        }

        /// <summary>
        /// Unlike StartWork, there is no design-mode check, so Stop is called in every mode, after
        /// the base stop.
        /// </summary>
        public override void StopWork()
        {
            base.StopWork();
            cTicker.Stop();
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_Content"), Validation("MaxLen=1024"), PropertyOrder(100)]
        public String Content
        {
            get { return variables.Content; }
            set
            {
                variables.Content = value;
                NotifyPropertyChanged("Content");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_Direction"), PropertyOrder(101)]
        public TickerDirection Direction
        {
            get { return variables.Direction; }
            set
            {
                variables.Direction = value;
                NotifyPropertyChanged("Direction");
            }
        }

        /// <summary>
        /// The 1 to 86400 range is declared by the Validation attribute; the setter itself stores
        /// any int.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_Seconds"), Validation("MinValue=1;MaxValue=86400"), PropertyOrder(102)]
        public int Seconds
        {
            get { return variables.Seconds; }
            set
            {
                variables.Seconds = value;
                NotifyPropertyChanged("Seconds");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_DataColor"), PropertyOrder(103)]
        public Brush DataColor
        {
            get { return variables.DataColor; }
            set
            {
                variables.DataColor = value;
                NotifyPropertyChanged("DataColor");
            }
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public VerticalAlignment VerticalContentAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilds the ticker items from the worker's table: each row becomes one uTickerItem with
        /// the text of its first column and the current DataColor. For example, rows "A" and "B"
        /// give two items in that order, and an empty table gives an empty collection. A DataColor
        /// change therefore affects only items built after it.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();

            System.Data.DataTable bind = this.ElementWorkerData.GetDataTable();

            dataCollection = new System.Collections.ObjectModel.ObservableCollection<uTickerItem>();

            foreach (System.Data.DataRow dr in bind.Rows)
            {
                dataCollection.Add(new uTickerItem(dr[0].ToString(), this.DataColor));
            }

            // With EventAllDisplay set, the new items go to NextItems and Items is left as it is;
            // otherwise Items is replaced at once.
            if (this.Data.EventAllDisplay)
            {
                cTicker.NextItems = dataCollection;
            }
            else
            {
                cTicker.Items = dataCollection;
            }
        }

        private void cTicker_DisplayChanged(uTicker sender, int displayIndex, string display)
        {
        }

        [Browsable(true)]
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBTicker))]
        public override String StyleName
        {
            get
            {
                return base.StyleName;
            }

            set
            {
                base.StyleName = value;
            }
        }

        /// <summary>
        /// 현황판 속성창 화면을 불러옵니다.
        /// </summary>
        /// <returns></returns>
        public Visual LoadVisualDataProperty()
        {
            // The application resources must hold a DataTemplate under this key; LoadContent
            // builds a new visual tree on each call.
            DataTemplate template = Application.Current.Resources["VisualProperty_Ticker"] as DataTemplate;

            return template.LoadContent() as Visual;
        }
    }
}
