/*
 * Backs a scrolling ticker element in the designer. SB_EventTicker binds its Content, Direction
 * and Seconds to a uTicker. It turns ticker animation off in Design mode and on otherwise, and
 * starts or stops the ticker along with the base worker. Each data refresh turns the rows of the
 * element's event table into ticker items whose brush follows a SEVERITY column. The new list then
 * goes to the ticker as its current items or as its next items, depending on the element's
 * EventAllDisplay setting.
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
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_EventTicker : SB_Portlet, ISBControlDataSet
    {
        /// <summary>
        /// The ticker this object drives; set once, in the constructor.
        /// </summary>
        uTicker cTicker;

        struct Variables
        {
            internal string Content;
            internal TickerDirection Direction;
            internal int Seconds;
            internal Brush SeverityCriticalColor;
            internal Brush SeverityWarningColor;
            internal Brush SeverityNormalColor;

            /// <summary>
            /// Severity brushes start from the application resources BrushEventCritical,
            /// BrushEventWarning and BrushEventNormal, and are null if a resource is missing or is
            /// not a Brush.
            /// </summary>
            public Variables(uTicker cTicker)
            {
                // Content starts empty; Design mode fills it with placeholder text when Mode
                // changes.
                Content = null;
                Direction = cTicker.Direction;
                Seconds = cTicker.Seconds;

                this.SeverityCriticalColor = Application.Current.Resources["BrushEventCritical"] as Brush;
                this.SeverityWarningColor = Application.Current.Resources["BrushEventWarning"] as Brush;
                this.SeverityNormalColor = Application.Current.Resources["BrushEventNormal"] as Brush;
            }
        }

        Variables variables;
        
        /// <summary>
        /// Current list of ticker items; UpdateData replaces it with a new collection rather than
        /// clearing it.
        /// </summary>
        ObservableCollection<uTickerItem> dataCollection;

        public SB_EventTicker(SBBaseControl baseControl, uTicker cTicker, SBPortlet cSBPortlet)
            : base(baseControl, cTicker, cSBPortlet)
        {
            this.cTicker = cTicker;

            variables = new Variables(cTicker);
            ThisApplyBindings();

            ToolName = "EventTicker";
            base.PropertyChanged += new PropertyChangedEventHandler(SB_Ticker_PropertyChanged);

            // Marks this element as taking event data, which UpdateData reads as a table.
            this.ElementDataType = DataManager.DATA_TYPE.Event;

            cTicker.DisplayChanged += cTicker_DisplayChanged;

            // An empty collection goes to the ticker at once, so Items is set before any data
            // arrives.
            dataCollection = new ObservableCollection<uTickerItem>();
            cTicker.Items = dataCollection;
        }

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cTicker, uTicker.ContentProperty, this, "Content");
            DsnBinding.SetBinding(cTicker, uTicker.DirectionProperty, this, "Direction");
            DsnBinding.SetBinding(cTicker, uTicker.SecondsProperty, this, "Seconds");
        }

        void SB_Ticker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // In Design mode, empty Content gets placeholder text and animation is turned off. Any
            // other mode turns animation on.
            if (e.PropertyName.Equals("Mode"))
            {
                if (Mode == DsnElementMode.Design)
                {
                    if (TypeHelper.IsNullEmpty(Content))
                        Content = "This is ticker message...";
                    cTicker.IsAnimationEnabled = false;
                }
                else
                    cTicker.IsAnimationEnabled = true;
            }
        }

        public override void StartWork()
        {
            // In Design mode the ticker never starts, and the base worker is not started either.
            if (Mode == DsnElementMode.Design)
                return;

            base.StartWork();

            // Start is queued on the ticker's dispatcher at Background priority, so it runs after
            // pending higher-priority work such as layout and rendering rather than inside this
            // call.
            AsyncFactory.DispatcherBeginInvoke(cTicker, DispatcherPriority.Background,
               delegate()
               {
                   cTicker.Start();
               });
        }

        public override void StopWork()
        {
            base.StopWork();
            // The ticker is stopped directly after the base worker, with no dispatcher queueing.
            cTicker.Stop();
        }

        /// <summary>
        /// Builds a new item list from the event table; each item's text is the row's first column
        /// and its brush depends on SEVERITY. A row ("Disk full", SEVERITY "Critical") uses
        /// SeverityCriticalColor, while a SEVERITY of "Info", or a table without that column, uses
        /// Foreground. The switch matches exact, case-sensitive strings, so "critical" also falls
        /// to Foreground.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            DataTable dt = ElementWorkerData.GetDataTable();

            // The list is filled completely before it reaches the ticker, so the ticker never sees
            // a partly built list.
            dataCollection = new ObservableCollection<uTickerItem>();


            foreach (DataRow row in dt.Rows)
            {
                if (dt.Columns.Contains("SEVERITY"))
                {
                    switch (row["SEVERITY"].ToString())
                    {
                        case "Critical":
                            dataCollection.Add(new uTickerItem(row[0].ToString(), this.SeverityCriticalColor));
                            break;
                        case "Warning":
                            dataCollection.Add(new uTickerItem(row[0].ToString(), this.SeverityWarningColor));
                            break;
                        case "Normal":
                            dataCollection.Add(new uTickerItem(row[0].ToString(), this.SeverityNormalColor));
                            break;
                        default:
                            dataCollection.Add(new uTickerItem(row[0].ToString(), this.Foreground));
                            break;
                    }
                }
                else
                {
                    dataCollection.Add(new uTickerItem(row[0].ToString(), this.Foreground));
                }
            }

            // With EventAllDisplay set, the list is assigned to NextItems and Items is left
            // unchanged; otherwise it is assigned to Items.
            if (this.Data.EventAllDisplay)
                cTicker.NextItems = dataCollection;
            else
                cTicker.Items = dataCollection;
        }

        private void cTicker_DisplayChanged(uTicker sender, int displayIndex, string display)
        {
          
        }

        /// <summary>
        /// Overridden only to show StyleName in the grid with the ticker's own style editor.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBEventTicker))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_Content")]
        [ValidationAttribute("MaxLen=1024")]
        [PropertyOrder(100)]
        public string Content
        {
            get { return variables.Content; }
            set
            {
                variables.Content = value;
                NotifyPropertyChanged("Content");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_Direction")]
        [PropertyOrder(101)]
        public TickerDirection Direction
        {
            get { return variables.Direction; }
            set
            {
                variables.Direction = value;
                NotifyPropertyChanged("Direction");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Ticker_Seconds")]
        [PropertyOrder(102)]
        [ValidationAttribute("MinValue=1;MaxValue=86400")]
        public int Seconds
        {
            // The attribute limits Seconds to 1 through 86400, one day in seconds.
            get { return variables.Seconds; }
            set
            {
                variables.Seconds = value;
                NotifyPropertyChanged("Seconds");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityCriticalColor")]
        [PropertyOrder(201)]
        public Brush SeverityCriticalColor
        {
            // PropertyOrder 201 to 203 places the three severity brushes after the ticker settings
            // at 100 to 102.
            get { return variables.SeverityCriticalColor; }
            set
            {
                variables.SeverityCriticalColor = value;
                NotifyPropertyChanged("SeverityCriticalColor");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityWarningColor")]
        [PropertyOrder(202)]
        public Brush SeverityWarningColor
        {
            get { return variables.SeverityWarningColor; }
            set
            {
                variables.SeverityWarningColor = value;
                NotifyPropertyChanged("SeverityWarningColor");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityNormalColor")]
        [PropertyOrder(203)]
        public Brush SeverityNormalColor
        {
            get { return variables.SeverityNormalColor; }
            set
            {
                variables.SeverityNormalColor = value;
                NotifyPropertyChanged("SeverityNormalColor");
            }
        }
        
        /// <summary>
        /// Hidden from the property grid; a plain auto-property not bound to the ticker.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public VerticalAlignment VerticalContentAlignment { get; set; }

        /// <summary>
        /// Builds a new visual from the VisualProperty_Ticker template in application resources on
        /// each call.
        /// </summary>
        public Visual LoadVisualDataProperty()
        {
            DataTemplate datatemplate = Application.Current.Resources["VisualProperty_Ticker"] as DataTemplate;

            return datatemplate.LoadContent() as Visual;
        }
    }
}
