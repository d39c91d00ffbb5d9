/*
 * Holds the designer-editable settings of an SB element (name, description, tooltip flag,
 * data/event/action mappings and style name) and runs two workers that feed the element at run
 * time. Property setters write into a private struct and raise change notifications. The class
 * listens to its own notifications: a StyleName change rebinds the style, and a Mode change calls
 * SetSBState. SetSBState sets the CanDataUpdate gate and starts or stops the workers, and
 * StartWork starts the data worker before the event worker. Worker callbacks are marshalled to the
 * target element's dispatcher, where they call UpdateData or set alert state on the owning
 * SBBaseControl.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Data;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.SB.UI.Common.ElementWorker;
using System.Windows.Threading;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.ElementStyle;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    /// <summary>
    /// Base for per-element property objects. The owning control and the inner target element are
    /// fixed at construction, and the two workers are created lazily by StartWork.
    /// </summary>
    public abstract class SBControlProperty : DsnProperty, ISBControlProperty
    {
        /// <summary>
        /// Owning control. Its actual size sizes previews, and it receives the alert display
        /// method, IsAlert flag and alert colour from the event worker.
        /// </summary>
        private SBBaseControl sbBaseControl;
        /// <summary>
        /// Inner element whose style is rebound on StyleName changes and whose dispatcher runs
        /// every worker callback.
        /// </summary>
        private FrameworkElement targetElement;

        /// <summary>
        /// Data worker, created on the first start that has a Data mapping and set back to null by
        /// Dispose.
        /// </summary>
        public Data ElementWorkerData;
        /// <summary>
        /// Event worker, created on the first start that has an Event mapping and set back to null
        /// by Dispose.
        /// </summary>
        public Event ElementWorkerEvent;
        /// <summary>
        /// Copied into a worker's DataType only when that worker is reconfigured for a new dataset.
        /// </summary>
        public DataManager.DATA_TYPE ElementDataType;

        /// <summary>
        /// Backing store for the wrapper properties. It is a struct field, so the setters change it
        /// in place.
        /// </summary>
        private Variables variables;

        public SBControlProperty(SBBaseControl sbBaseControl, FrameworkElement targetElement)
            : base(sbBaseControl)
        {
            this.sbBaseControl = sbBaseControl;
            this.targetElement = targetElement;
            // StyleName starts as "Default", and every other setting starts null or false.
            this.variables = new Variables(sbBaseControl, targetElement);

            // Subscribing to its own notifications makes setting StyleName or Mode have side
            // effects, even inside the constructors of derived classes.
            this.PropertyChanged += new PropertyChangedEventHandler(SBControlProperty_PropertyChanged);
        }

        #region Private Method

        /// <summary>
        /// Uses the owning control's size, not the target element's. LoadVisualPreview relies on
        /// this.
        /// </summary>
        public Size GetActualSize()
        {
            return new Size(this.sbBaseControl.ActualWidth, this.sbBaseControl.ActualHeight);
        }

        void SBControlProperty_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The runtime type name is passed, so each derived property class picks its own style
            // resources.
            if (e.PropertyName.Equals("StyleName"))
            {
                ElementStyleResource.BindStyleByResource(this.sbBaseControl, this.targetElement, this.GetType().Name, this.StyleName);
            }
            else if (e.PropertyName.Equals("Mode"))
            {
                // Show (viewer) and Preview (data-setting preview) both enable the element; Design
                // disables it and its workers.
                if (this.Mode == DsnElementMode.Show)
                {
                    this.SetSBState(SBState.Enabled);
                }
                else if (this.Mode == DsnElementMode.Preview)
                {
                    this.SetSBState(SBState.Enabled);
                }
                else if (this.Mode == DsnElementMode.Design)
                {
                    // Any other Mode value leaves the state and the workers unchanged.
                    this.SetSBState(SBState.DIsabled);
                }
            }
        }
        #endregion Private Method

        #region Dispose

        /// <summary>
        /// Workers are stopped before they are disposed. Nulling the fields makes callbacks that
        /// are already queued on the dispatcher skip their work, because each callback checks its
        /// worker for null.
        /// </summary>
        public override void Dispose()
        {
            this.StopWork();

            DisposeHelper.RecursiveDispose(this.ElementWorkerData);
            DisposeHelper.RecursiveDispose(this.ElementWorkerEvent);

            this.ElementWorkerData = null;
            this.ElementWorkerEvent = null;

            base.Dispose();
        }
        #endregion Dispose

        #region ApplyBindings

        /// <summary>
        /// Base bindings are applied first, then this class's own step.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
        }

        #endregion ApplyBindings

        /// <summary>
        /// Plain value holder. The constructor parameters do not affect the values it sets.
        /// </summary>
        private struct Variables
        {
            internal string Name;
            internal string Description;
            internal bool ShowTooltip;
            internal SBPropertyData Data;
            internal SBPropertyEvent Event;
            internal SBPropertyAction Action;
            internal string StyleName;

            public Variables(SBBaseControl sbBaseControl, FrameworkElement targetElement)
            {
                this.Name = null;
                this.Description = null;
                this.ShowTooltip = false;

                this.Data = null;
                this.Event = null;
                this.Action = null;
                this.StyleName = "Default";
            }
        }

        #region Def Property Wrapper

        public FrameworkElement TargetElement
        {
            get { return this.targetElement; }
        }

        /// <summary>
        /// this가 가리키는 실제 Element 타입
        /// </summary>
        public Type ElementType
        {
            get { return this.targetElement.GetType(); }
        }


        /// <summary>
        /// The validation string asks for a non-null name of 1 to 50 characters.
        /// </summary>
        [NotifyParentProperty(true)]
        [CategoryLoc("Manager_Property_Element_Title_General")]
        [ValidationAttribute("Notnull;MinLen=1;MaxLen=50")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_General_Name")]
        public string Name
        {
            get { return this.variables.Name; }
            set
            {
                // Each setter stores the value and notifies, even when the value is unchanged.
                this.variables.Name = value;
                this.NotifyPropertyChanged("Name");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_General_Description")]
        [CategoryLoc("Manager_Property_Element_Title_General")]
        [ValidationAttribute("MaxLen=1024")]
        [PropertyOrder(2)]
        [NotifyParentProperty(true)]
        public string Description
        {
            get { return this.variables.Description; }
            set
            {
                this.variables.Description = value;
                this.NotifyPropertyChanged("Description");
            }
        }

        [PropertyOrder(3)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_General_Show_Tooltip")]
        [CategoryLoc("Manager_Property_Element_Title_General")]
        [NotifyParentProperty(true)]
        public bool ShowTooltip
        {
            get { return this.variables.ShowTooltip; }
            set
            {
                this.variables.ShowTooltip = value;
                this.NotifyPropertyChanged("ShowTooltip");
            }
        }

        /// <summary>
        /// A null Data mapping stops ElementWorkerDataStart from creating or starting the data
        /// worker. A new value takes effect only on the next StartWork.
        /// </summary>
        [DescriptionLoc("Manager_Property_Element_Tooltip_Mapping_Data")]
        [PropertyOrder(1)]
        [PropertyEditor(typeof(ViewDialogEditorData))]
        [CategoryLoc("Manager_Property_Element_Title_Mapping")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public virtual SBPropertyData Data
        {
            get { return this.variables.Data; }
            set
            {
                this.variables.Data = value;
                this.NotifyPropertyChanged("Data");
            }
        }

        /// <summary>
        /// A null Event mapping stops the event worker from starting. Its DisplayMethod string and
        /// SeverityColorItems are read by the event callbacks.
        /// </summary>
        [PropertyOrder(2)]
        [PropertyEditor(typeof(ViewDialogEditorEvent))]
        [CategoryLoc("Manager_Property_Element_Title_Mapping")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Mapping_Event")]
        public virtual SBPropertyEvent Event
        {
            get { return this.variables.Event; }
            set
            {
                this.variables.Event = value;
                this.NotifyPropertyChanged("Event");
            }
        }

        /// <summary>
        /// Stored and announced only. No worker in this class uses it.
        /// </summary>
        [PropertyOrder(3)]
        [PropertyEditor(typeof(ViewDialogEditorAction))]
        [CategoryLoc("Manager_Property_Element_Title_Mapping")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Mapping_Action")]
        public virtual SBPropertyAction Action
        {
            get { return this.variables.Action; }
            set
            {
                this.variables.Action = value;
                this.NotifyPropertyChanged("Action");
            }

        }

        /// <summary>
        /// Hidden from the property grid. Setting it still rebinds the style through
        /// SBControlProperty_PropertyChanged.
        /// </summary>
        [PropertyOrder(1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DisplayName("Style")]
        [Browsable(false)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Style")]
        public virtual string StyleName
        {
            get { return this.variables.StyleName; }
            set
            {
                this.variables.StyleName = value;
                this.NotifyPropertyChanged("StyleName");
            }
        }

        #endregion Def Property Wrapper

        #region WorkElement 시작/종료

        /// <summary>
        /// Mode Design never starts workers; data starts before events.
        /// </summary>
        public virtual void StartWork()
        {
            // In Design mode neither worker is created or started.
            if (this.Mode == DsnElementMode.Design)
            {
                return;
            }

            // The data worker is started before the event worker.
            this.ElementWorkerDataStart();
            this.ElementWorkerEventStart();
        }

        /// <summary>
        /// Has no Mode check. It stops only workers that already exist and keeps them, so a later
        /// StartWork can reuse them.
        /// </summary>
        public virtual void StopWork()
        {
            if (this.ElementWorkerData != null)
            {
                this.ElementWorkerData.Stop();
            }

            if (this.ElementWorkerEvent != null)
            {
                this.ElementWorkerEvent.Stop();
            }
        }

        #endregion WorkElement 시작/종료

        public override string ToString()
        {
            // A null or empty name gives null rather than an empty string.
            if (TypeHelper.IsNullEmpty(this.Name))
            {
                return null;
            }
            else
            {
                return this.Name;
            }
        }

        #region ElementWorkerData

        /// <summary>
        /// Gate set by SetSBState. It is true only in Enabled, so in Background the workers keep
        /// running but updates and alerts are dropped.
        /// </summary>
        private bool CanDataUpdate;

        private void ElementWorkerDataStart()
        {
            if (this.Data == null)
            {
                return;
            }

            // The worker is created and its handler attached once, so repeated starts never add
            // duplicate handlers.
            if (this.ElementWorkerData == null)
            {
                this.ElementWorkerData = new Data();
                this.ElementWorkerData.DataChanged += delegate
                {
                    // The gate is checked on the worker's side before anything is dispatched.
                    if (!CanDataUpdate)
                    {
                        return;
                    }

                    AsyncFactory.DispatcherBeginInvoke(targetElement, DispatcherPriority.Normal, new Action(
                        delegate
                    {
                        // Rechecked on the UI thread because Dispose may have nulled the worker
                        // after this callback was queued.
                        if (this.ElementWorkerData != null)
                        {
                            this.UpdateData();
                        }
                    }
                    ), null);
                };
            }

            // Same dataset: the existing worker is simply started. Different dataset: it is
            // reconfigured and Init is called. For example, the first start has an empty worker
            // DatasetID against "A", so no Stop, then DatasetID becomes "A" and Init runs. The
            // next start with "A" calls Start. A switch to "B" calls Stop, then Init.
            if (this.Data.DatasetID.Equals(this.ElementWorkerData.DatasetID))
            {
                this.ElementWorkerData.Start();
            }
            else
            {
                // Stop is skipped when no dataset was assigned before, which is the first
                // configuration.
                if (!TypeHelper.IsNullEmpty(this.ElementWorkerData.DatasetID))
                {
                    this.ElementWorkerData.Stop();
                }
                this.ElementWorkerData.DatasetID = this.Data.DatasetID;
                this.ElementWorkerData.DataType = this.ElementDataType;
                this.ElementWorkerData.DataProperty = this.Data;


                this.ElementWorkerData.Init();
            }
        }

        /// <summary>
        /// Does nothing here. It is called on the target element's dispatcher after each permitted
        /// data change.
        /// </summary>
        public virtual void UpdateData()
        {
        }

        #endregion ElementWorkerData

        #region ElementWorkerEvent

        private void ElementWorkerEventStart()
        {
            if (this.Event == null)
            {
                return;
            }

            if (this.ElementWorkerEvent == null)
            {
                this.ElementWorkerEvent = new Event();
                // Unlike the data path, the CanDataUpdate gate is checked inside the dispatched
                // action, on the UI thread.
                this.ElementWorkerEvent.EventOccured += delegate(DataTable eventData, string severity)
                {
                    AsyncFactory.DispatcherBeginInvoke(targetElement, DispatcherPriority.Normal, new Action(
                    delegate
                    {
                        if (this.ElementWorkerEvent != null)
                        {
                            if (!CanDataUpdate)
                            {
                                return;
                            }
                            // The configured string is turned into the enum by name. Enum.Parse
                            // throws when the string matches no member.
                            this.sbBaseControl.DisplayMethod = (emDisplayMethod)Enum.Parse(typeof(emDisplayMethod), this.Event.DisplayMethod);
                            this.sbBaseControl.IsAlert = true;
                            SetAlertEffectColor(severity);

                        }
                    }
                    ), null);
                };
                // Closing an event clears the alert whatever the value of CanDataUpdate.
                this.ElementWorkerEvent.EventClosed += delegate
                {
                    AsyncFactory.DispatcherBeginInvoke(targetElement, DispatcherPriority.Normal, new Action(
                    delegate
                    {
                        if (this.ElementWorkerEvent != null)
                        {
                            this.sbBaseControl.IsAlert = false;
                        }
                    }
                    ), null);
                };
            }

            // Same reuse-or-reconfigure rule as the data worker, keyed on the Event mapping's
            // DatasetID.
            if (this.Event.DatasetID.Equals(this.ElementWorkerEvent.DatasetID))
            {
                this.ElementWorkerEvent.Start();
            }
            else
            {
                if (!TypeHelper.IsNullEmpty(this.ElementWorkerEvent.DatasetID))
                {
                    this.ElementWorkerEvent.Stop();
                }
                this.ElementWorkerEvent.DatasetID = this.Event.DatasetID;
                this.ElementWorkerEvent.DataType = this.ElementDataType;
                this.ElementWorkerEvent.DataProperty = this.Event;
                this.ElementWorkerEvent.Init();
            }
        }

        /// <summary>
        /// Takes the first colour item whose name matches the severity and falls back to the
        /// "Critical" item. With neither present, the colour stays as it was. For example, "Major"
        /// against items Critical and Minor uses Critical's colour.
        /// </summary>
        private void SetAlertEffectColor(string severityName)
        {
            if (this.Event == null)
            {
                return;
            }

            SeverityColorItem itemSeverity = this.Event.SeverityColorItems.Where(p => p.SeverityName.Equals(severityName)).FirstOrDefault();
            if (itemSeverity == null)
            {
                itemSeverity = this.Event.SeverityColorItems.Where(p => p.SeverityName.Equals("Critical")).FirstOrDefault();
                if (itemSeverity == null)
                {
                    return;
                }
            }
            this.sbBaseControl.AlertEffectColor = itemSeverity.SeverityColor;
        }

        #endregion ElementWorkerEvent

        /// <summary>
        /// Builds a new element from this property object in Show mode and sizes it to the owning
        /// control's current actual size.
        /// </summary>
        public virtual Visual LoadVisualPreview()
        {
            var element = SBViewHelper.GetElementByProperty(this, DsnElementMode.Show);
            Size elementSize = this.GetActualSize();
            element.Width = elementSize.Width;
            element.Height = elementSize.Height;
            return element;
        }


        /// <summary>
        /// Enabled opens the gate and starts the workers, DIsabled closes it and stops them, and
        /// Background closes it but starts them. Any other value has no effect.
        /// </summary>
        public void SetSBState(SBState sbState)
        {
            switch (sbState)
            {
                case SBState.Enabled:
                    this.CanDataUpdate = true;
                    this.StartWork();
                    break;
                case SBState.DIsabled:
                    this.CanDataUpdate = false;
                    this.StopWork();
                    break;
                case SBState.Background:
                    this.CanDataUpdate = false;
                    this.StartWork();
                    break;
            }
        }


    }
}
