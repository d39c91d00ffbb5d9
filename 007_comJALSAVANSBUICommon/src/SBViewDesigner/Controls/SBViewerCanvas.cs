/*
 * A runtime canvas that loads a saved view configuration by ID, builds its elements from that
 * configuration and places them at their stored Left/Top positions. Each control that has Data,
 * Event or Action settings gets a command model, a context menu, an optional tooltip and
 * mouse/alert handlers. Clicks, double-clicks and grid row double-clicks are turned into
 * SBActionHelper.ActAction calls with the triggers "Click", "DoubleClick" and "RowDoubleClick",
 * and a shared timer tells single clicks from double clicks. LoadView always closes the previous
 * view first, and CloseView disposes the elements, the view property and the model in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Model;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.SB.Biz.Config;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls
{
    public class SBViewerCanvas : DesignCanvas, ISBViewElement, IDisposable
    {
        /// <summary>
        /// Backing field for SBViewState; the setter also copies each new value onto the canvas's
        /// direct child elements.
        /// </summary>
        private SBState _SBViewState;
        /// <summary>
        /// Control recorded on the first click of a pair and read later by OneClickCheckTimer_Tick
        /// to run its "Click" action.
        /// </summary>
        private SBBaseControl OneClickTargetElement;

        public SBViewerCanvas()
            : base()
        {
            // Created here because CloseView clears it and the alert handler adds to it, both
            // assuming it exists.
            SBAlertCollection = new ObservableCollection<SBAlert>();
        }

        public void Dispose()
        {
            // The timer is created lazily on the first click, so it is null if nothing was ever
            // clicked.
            if (OneClickCheckTimer != null)
            {
                OneClickCheckTimer.Stop();
            }

            // Does nothing when no view is loaded, because CloseView returns early while
            // modelSBView is null.
            CloseView();
        }

        #region ISBViewElement 멤버

        public ISBViewProperty DsnProperty
        {
            get;
            set;
        }

        public SB_View DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_View;
            }
        }

        public ModelSBView modelSBView
        {
            get;
            set;
        }

        public ObservableCollection<SBAlert> SBAlertCollection
        {
            get;
            set;
        }

        #endregion

        #region #. Method .#

        /// <summary>
        /// Loads in stages. View-level properties are set synchronously, elements are created later
        /// on the dispatcher, and the mode is pushed to controls once the canvas is Loaded and the
        /// dispatcher is idle.
        /// </summary>
        public void LoadView(String viewID, DsnElementMode mode)
        {
            // Releases the previous view's elements and model before DsnProperty and modelSBView
            // are replaced below.
            CloseView();

            DsnProperty = new SB_View(this);
            // Makes the new view property the binding source for the canvas.
            DataContext = DsnProperty;

            modelSBView = new ModelSBView();
            modelSBView.LoadConfig(viewID);
            com.JALSAVAN.SB.Biz.Config.View view = modelSBView.ViewConfig;
            if (view == null)
            {
                // modelSBView is non-null at this point, so CloseView runs in full and disposes
                // the model and view property that were just created.
                CloseView();
                return;
            }

            SBViewHelper.SetViewPropertyByConfig(DsnProperty, view);

            // Queued at Normal priority, so the elements do not exist yet when LoadView returns.
            AsyncFactory.DispatcherBeginInvoke(this, DispatcherPriority.Normal, new Action(() =>
            {
       
                foreach (var element in view.Elements)
                {
                    com.JALSAVAN.SB.Biz.Config.Element elementConfig = (element.Value) as com.JALSAVAN.SB.Biz.Config.Element;
                    UIElement el = SBViewHelper.LoadElementByConfig(elementConfig, mode);
                    if (el == null)
                        continue;
                    // Each element's stored Left/Top becomes its canvas position, for example Left
                    // 120 and Top 40 give Point(120, 40).
                    IDsnProperty dn = (el as IDsnElement).DsnProperty;
                    Point pt = new Point(dn.Left, dn.Top);
                    AddElement(el, pt);
                }

            }), null);
    
            //심볼들 모두 로드가 되면 사용등록버튼 변경
            this.Loaded += (c,e)=>
            {
                // ApplicationIdle runs after the Normal-priority element creation queued above, so
                // GetElements sees the loaded elements, though only the direct canvas children.
                AsyncFactory.DispatcherBeginInvoke(this, DispatcherPriority.ApplicationIdle, new Action(() =>
                {
                    foreach (UIElement el in GetElements())
                    {
                        // When Mode already matches, a Mode change notification is raised
                        // explicitly; otherwise Mode is assigned. Either way, bindings on Mode are
                        // refreshed for every element.
                        ISBControlProperty sbControlProperty = (el as ISBControl).DsnProperty as ISBControlProperty;

                        //2015.11.16 : 심볼회전등 때문에 바인딩 처리 추가
                        if (sbControlProperty.Mode.Equals(mode))
                        {
                            ((NotifyDependencyObject)sbControlProperty).NotifyPropertyChanged("Mode");
                        }
                        else
                        {
                            sbControlProperty.Mode = mode;
                        }

                    }
                }), null);
            };
        }

        /// <summary>
        /// Order matters: elements are cleared and disposed first, then the view property, then the
        /// model. DsnProperty is disposed but keeps its reference until the next LoadView.
        /// </summary>
        public void CloseView()
        {
            if (modelSBView == null)
                return;

            ClearElements();

            if (DsnProperty != null)
                ((SB_View)DsnProperty).Dispose();
            if (modelSBView != null)
            {
                modelSBView.Dispose();
                modelSBView = null;
            }

            SBAlertCollection.Clear();
        }

        public SBState SBViewState
        {
            get
            {
                return _SBViewState;
            }
            set
            {
                // The value is stored first and then pushed to each direct child through
                // ISBControl.State. Panel children are not visited here.
                _SBViewState = value;

                foreach (UIElement el in GetElements())
                {
                    (el as ISBControl).State = value;
                }
            }
        }

        /// <summary>
        /// The canvas position is set through the attached Left/Top properties before the element
        /// is added, so it appears in place straight away.
        /// </summary>
        public void AddElement(UIElement el, Point position)
        {
            Canvas.SetLeft(el, position.X);
            Canvas.SetTop(el, position.Y);
            
            this.Children.Add(el);
            
            SetModel(el);
            

            // Panel children are not direct canvas children, so they get their own model setup
            // here when SetModel did not already reach them through the panel.
            ISBControlProperty panelProperty = (el is SBBaseControl) ? (el as IDsnElement).DsnProperty as ISBControlProperty : null;
            // Covers two cases: a panel that is not an SBBaseControl, and one whose property has
            // none of Data, Event or Action. In both, SetModel returned before its own recursion,
            // so the children are set up here. The check runs after MergeAction, so a panel that
            // just gained dataset actions is not visited twice.
            if (el is IDsnPanel && (panelProperty == null || (panelProperty.Data == null && panelProperty.Event == null && panelProperty.Action == null)))
            {
                foreach (UIElement childEl in (el as IDsnPanel).GetAllElements())
                {
                    SetModel(childEl);
                }
            }
        }

        /// <summary>
        /// Ignores anything that is not an SBBaseControl. MergeAction runs first, so a control with
        /// only Data can gain dataset actions and still get a model.
        /// </summary>
        private void SetModel(UIElement el)
        {
           
            SBBaseControl sbControl = el as SBBaseControl;
            if (sbControl == null)
                return;

            ISBControlProperty sbProperty = (ISBControlProperty)(el as IDsnElement).DsnProperty;
            MergeAction(sbProperty);
            
            // A control with no Data, Event or Action gets no model, menu, tooltip or handlers.
            // Panel children in that case are reached by AddElement instead.
            if (sbProperty.Data == null && sbProperty.Event == null && sbProperty.Action == null)
            {
                return;
            }
            

            ModelSBElement sbModel = new ModelSBElement(sbControl);

            // Commands from the element's context menu are routed back to the two handlers on this
            // canvas.
            sbModel.ExecuteCommand += new ModelBase.ExecuteCommandHandler(modelSBElement_ExecuteCommand);
            sbModel.CanExecuteCommand += new ModelBase.CanExecuteCommandHandler(modelSBElement_CanExecuteCommand);

            sbControl.ContextMenu = FMenuItems.GetContextMenu(sbModel.MenuItems);

            if (sbProperty.ShowTooltip)
            {
                // The result is the Name alone, or Name and Description on two lines separated by
                // CRLF.
                StringBuilder sb = new StringBuilder();
                sb.Append(sbProperty.Name);
                if (!TypeHelper.IsNullEmpty(sbProperty.Description))
                {
                    sb.Append("\r\n");
                    sb.Append(sbProperty.Description);
                }
                sbControl.ToolTip = sb.ToString();
            }

            sbControl.AlertChanged += new SBBaseControl.AlertChangedHandler(sbBaseControl_AlertChanged);
            sbControl.MouseLeftButtonUp += new MouseButtonEventHandler(sbBaseControl_MouseLeftButtonUp);
            sbControl.MouseDoubleClick += new MouseButtonEventHandler(sbBaseControl_MouseDoubleClick);

            FrameworkElement targetElement = (sbControl.DsnProperty as ISBControlProperty).TargetElement;

            // For a uEventDataGrid, the inner PART_DataGrid is hooked, so both grid kinds raise
            // "RowDoubleClick" the same way.
            if (targetElement is uDataGrid || targetElement is uEventDataGrid)
            {
                uDataGrid dataGrid;
                if (targetElement is uEventDataGrid)
                    dataGrid = (targetElement as uEventDataGrid).PART_DataGrid;
                else
                    dataGrid = targetElement as uDataGrid;

                dataGrid.CellDoubleClick += new uDataGrid.CellDoubleClickHandler(dataGrid_CellDoubleClick);
            }

            //액션 있으면 포인팅 핸드 모양 표시
            if (sbProperty.Action != null)
            {
                // A hand cursor appears only when at least one action has IsUse set; an empty or
                // all-disabled action list leaves the cursor as it is.
                if (sbProperty.Action.Actions.Where(action => action.IsUse).Count() > 0)
                {
                    (el as FrameworkElement).Cursor = System.Windows.Input.Cursors.Hand;
                }
            }

            if (sbControl is IDsnPanel)
            {
                // Panels with their own settings pass the setup on to every child they contain.
                foreach (UIElement childEl in (sbControl as IDsnPanel).GetAllElements())
                {
                    SetModel(childEl);
                }
            }
        }

        /// <summary>
        /// Copies the actions defined on the control's dataset configuration into its Action list.
        /// It returns quietly when there is no Data, no matching dataset config or no "Actions"
        /// entry.
        /// </summary>
        private void MergeAction(ISBControlProperty sbProperty)
        {
            if (sbProperty.Data == null)
                return;

            if (!SBDataContext.HasConfig(CodeLib.CONFIG_TYPE.Dataset, sbProperty.Data.DatasetID))
                return;

            IConfigItem item = SBDataContext.GetConfig(CodeLib.CONFIG_TYPE.Dataset, sbProperty.Data.DatasetID);
            PropertyCollection actions = SBDataHelper.GetProperty(item, "Actions") as PropertyCollection;
            if (actions == null)
                return;
            if (sbProperty.Action == null)
            {
                // Created only when dataset actions exist, so a control that had no Action can
                // gain one here.
                sbProperty.Action = new SBPropertyAction();
                sbProperty.Action.Actions = new Collection<SBAction>();
            }
            
            foreach (var action in actions)
            {
                PropertyCollection action_item = ((com.JALSAVAN.SB.Biz.Config.PropertyItem.Property)action.Value).Value as PropertyCollection;
                SBAction newAction = SBViewHelper.GetInstaceByPropertyCollection(typeof(SBAction), action_item) as SBAction;
                
                // The trigger depends only on TargetElement, so a null result means no dataset
                // action is added at all, and the container created above may be left empty.
                string actionEvent = Class_SB.SBActionHelper.GetDatasetActionEvent(sbProperty.TargetElement);
                if (actionEvent == null)
                {
                    return;
                }

                //중복체크
                SBAction action_dup = sbProperty.Action.Actions.Where(p => p.Key.Equals(action.Key)).SingleOrDefault();
                // An existing action with the same Key is kept and the dataset copy is dropped.
                // SingleOrDefault throws if two existing actions already share that Key.
                if (action_dup == null)
                {
                    newAction.Key = action.Key;
                    newAction.Trigger = actionEvent;
                    newAction.IsDatasetAction = true;
                    newAction.IsUse = true;
                    sbProperty.Action.Actions.Add(newAction);
                }
            }
        }

        /// <summary>
        /// The show-data and show-event commands run a built-in SHOW_DATA or SHOW_EVENT action
        /// through RunAction. Any other command only calls WindowsHelper.MsgBox준비중.
        /// </summary>
        void modelSBElement_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals((model as ModelSBElement).cmdShowData))
            {
                SBBaseControl sbControl = (model as ModelSBElement).GetSBElement();
                ISBControlProperty sbControlProperty = sbControl.DsnProperty as ISBControlProperty;

                if (sbControlProperty.Data == null)
                    return;

                Class_SB.SBActionHelper.RunAction(sbControlProperty, new SBAction { ActionType = "SHOW_DATA", IsUse = true });
            }
            else if (cb.Equals((model as ModelSBElement).cmdShowEvent))
            {
                SBBaseControl sbControl = (model as ModelSBElement).GetSBElement();
                ISBControlProperty sbControlProperty = sbControl.DsnProperty as ISBControlProperty;

                if (sbControlProperty.Event == null)
                    return;

                Class_SB.SBActionHelper.RunAction(sbControlProperty, new SBAction { ActionType = "SHOW_EVENT", IsUse = true });
            }
            else
            {
                WindowsHelper.MsgBox준비중();
            }
        }

        /// <summary>
        /// Mirrors ExecuteCommand: show-data is enabled only when Data is set and show-event only
        /// when Event is set. Other commands are always enabled.
        /// </summary>
        private bool modelSBElement_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals((model as ModelSBElement).cmdShowData))
            {
                SBBaseControl sbControl = (model as ModelSBElement).GetSBElement();
                ISBControlProperty sbControlProperty = sbControl.DsnProperty as ISBControlProperty;

                return (sbControlProperty.Data != null);
            }
            else if (cb.Equals((model as ModelSBElement).cmdShowEvent))
            {
                SBBaseControl sbControl = (model as ModelSBElement).GetSBElement();
                ISBControlProperty sbControlProperty = sbControl.DsnProperty as ISBControlProperty;

                return (sbControlProperty.Event != null);
            }
            else
            {
                return true;
            }
        }

        void sbBaseControl_AlertChanged(object sender, bool IsAlert,String soundFilePath)
        {
            // Passes the canvas-wide alert collection so alerts from all controls are gathered in
            // one place.
            SBAlert.ProcAlertChanged(SBAlertCollection, sender, IsAlert,soundFilePath);
        }

        /// <summary>
        /// One timer is shared by all controls. It runs only during the 0.3-second window after a
        /// first click.
        /// </summary>
        private DispatcherTimer OneClickCheckTimer
        {
            get;
            set;
        }


        /// <summary>
        /// Events raised from outside the control's visual tree, such as from popups, are ignored.
        /// A first click starts the 0.3 s timer and records its target. A second click within the
        /// window stops the timer, so no "Click" runs. For example, clicks at 0 s and 0.2 s produce
        /// no Click; a single click at 0 s runs "Click" at about 0.3 s.
        /// </summary>
        private void sbBaseControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.Source.Equals(sender) ||
                ((e.Source as DependencyObject).HasParentElement(sender as DependencyObject)))
            {
            }
            else  //Popup 등에서 발생된 이벤트는 무시
            {
                return;
            }

            if (OneClickCheckTimer == null)
            {
                OneClickCheckTimer = new DispatcherTimer();
                OneClickCheckTimer.Interval = TimeSpan.FromSeconds(0.3);
                OneClickCheckTimer.Tick += new EventHandler(OneClickCheckTimer_Tick);
            }

            if (!OneClickCheckTimer.IsEnabled)
            {
                OneClickCheckTimer.Start();

                if (sender is SBBaseControl)
                {
                    OneClickTargetElement = sender as SBBaseControl;
                }
                else
                {
                    OneClickTargetElement = e.Source as SBBaseControl;
                }
                  
                if (OneClickTargetElement == null)
                {
                    // The failure is reported, but the timer keeps running.
                    absAppInfo.RaiseExceptionCatch(new Exception("OneClickTargetElement is null"));
                }
            }
            else
            {
                OneClickCheckTimer.Stop();
            }

             // Marks the event handled so enclosing panels that also hooked MouseLeftButtonUp do
             // not start their own click for the same press.
             e.Handled = true; 
        }

        private void sbBaseControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Stricter than the click check: only events whose source is the control itself
            // trigger "DoubleClick".
            if (e.Source.Equals(sender) == false)
                return;

            Class_SB.SBActionHelper.ActAction(sender, "DoubleClick");

            e.Handled = true;
        }

        private void dataGrid_CellDoubleClick(object sender, uDataGrid.CellDoubleClickRoutedEventArgs e)
        {
            if (e.Source.Equals(sender) == false)
                return;

            Class_SB.SBActionHelper.ActAction(sender, "RowDoubleClick");

            e.Handled = true;
        }

        void OneClickCheckTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each started window produce at most one "Click" action.
            OneClickCheckTimer.Stop();

            Class_SB.SBActionHelper.ActAction(OneClickTargetElement, "Click");
        }

        public void ClearElements()
        {
            // Canvas를 Clear 하기 전에, 각각을 Dispose 한다(이벤트 핸들러 삭제)
            // Gauge 안에 Annotation 을 Dispose 하기 위함
            for (int i = this.Children.Count-1; i >= 0; i--)
            {
                UIElement element = this.Children[i];
                this.Children.Remove(element);
                DisposeHelper.RecursiveDispose(element);
            }
        }

        public IEnumerable<UIElement> GetElements()
        {
            // Returns only direct children; elements nested inside panels are not included.
            return this.Children.Cast<UIElement>();
        }

        #endregion

        public override string ToString()
        {
            return modelSBView.Display;
        }
    }
}
