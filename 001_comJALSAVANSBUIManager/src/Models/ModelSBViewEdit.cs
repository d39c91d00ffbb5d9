/*
 * Edits one view on a designer canvas. SetDesignerView attaches the model to an SBDesignerView,
 * and that view's drawing, drop and key events, together with a context menu on each element,
 * become element edits. Each add, template insert, paste, remove, group and ungroup first
 * registers an UndoUnit whose undo and redo delegates call the same Unit* helpers, then applies
 * itself through those helpers; every path that places an element ends in AddNewElement. Undo
 * history changes drive IsModify. LoadView rebuilds the canvas from a stored config without undo
 * units, while SaveView and SaveAsView write all elements back through GetViewConfig, along with a
 * thumbnail image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.AppCore.UndoRedo;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Image;


using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

namespace com.JALSAVAN.SB.UI.Manager.Models
{
    /// <summary>
    /// Model for the view editor. sbView is null until SetDesignerView runs, and almost every
    /// member below dereferences it, so that call must come first.
    /// </summary>
    public class ModelSBViewEdit : ModelBase
    {
        /// <summary>
        /// Backing store for IsModify, Tool and ViewName. It is a struct held in a field, so the
        /// property setters change it in place rather than a copy.
        /// </summary>
        private Variables variables = new Variables();

        #region Dispose

        /// <summary>
        /// Clears the undo history, then removes the five view handlers that SetDesignerView added,
        /// closes the view and finally runs the base cleanup. The handlers are removed before
        /// CloseView, so none of them runs while the view shuts down.
        /// </summary>
        public override void Dispose()
        {
            UndoManager.Clear();

            //이벤트에서 누수 방지를 막기 위해 반드시 있어야 함.
            sbView.ToolRectDrawComplate -= sbView_ToolRectDrawComplate;
            sbView.ToolLineDrawComplate -= sbView_ToolLineDrawComplate;
            sbView.DesignAreaDrop -= sbView_DesignAreaDrop;
            this.sbView.KeyDown -= sbView_KeyDown;
            this.sbView.KeyUp -= sbView_KeyUp;

            sbView.CloseView();

            base.Dispose();
        }

        #endregion

        /// <summary>
        /// The designer canvas this model edits. Elements are added to it, removed from it and
        /// selected in it, and it is read when saving.
        /// </summary>
        private SBDesignerView sbView { get; set; }

        #region Internal functions

        /// <summary>
        /// Set SB View
        /// </summary>
        /// <param name="sbDesignerView"></param>
        public void SetDesignerView(SBDesignerView sbDesignerView)
        {
            // Handlers are added here, not replaced, so each call subscribes again. Dispose
            // removes one set of them.
            sbView = sbDesignerView;

            sbView.ToolRectDrawComplate += sbView_ToolRectDrawComplate;
            sbView.ToolLineDrawComplate += sbView_ToolLineDrawComplate;
            sbView.DesignAreaDrop += sbView_DesignAreaDrop;
            sbView.KeyDown += sbView_KeyDown;
            sbView.KeyUp += sbView_KeyUp;

            // Gives the view the same UndoManager instance that this model adds its own units to.
            sbView.SetUndoManager(UndoManager);

            // Recomputes IsModify each time the undo history collection changes, so adding,
            // undoing or clearing units updates the flag that the UI binds to.
            UndoManager.UndoHistory.CollectionChanged += delegate(object c,  NotifyCollectionChangedEventArgs e)
            {
                // Once the manager reports overflow, the view stays marked as modified even if the
                // history count later drops to zero, for example after every remaining unit has
                // been undone.
                if (UndoManager.IsOverflow)
                {
                    IsModify = true;
                }
                else
                {
                    // Without overflow, any unit in the history means unsaved changes, and an
                    // empty history means the view is unmodified.
                    IsModify = UndoManager.UndoHistory.Count > 0;
                }
            };
        }

        #region SBDesignerView event

        /// <summary>
        /// A rectangle drawn on the canvas with the current Tool. A null ToolType is treated like
        /// "Component", where Tool is the element ID for GetNewElement. For "Template", Tool is a
        /// template ID and the template's elements are placed at the canvas point. Any other
        /// ToolType does nothing.
        /// </summary>
        void sbView_ToolRectDrawComplate(WPF.Controls.UIDesigner.MotionCanvas.RectDrawComplateEventArgs e)
        {
            if (ToolType == null || ToolType.Equals("Component"))
            {
                // An ID that GetNewElement cannot build gives null. In that case nothing is added
                // and no undo unit is created.
                UIElement el = SBViewHelper.GetNewElement(Tool, e.CanvasPoint, e.RectSize);
                if (el == null) return;

                AddUnitAddElement(el, e.CanvasPoint);
            }
            else if (ToolType.Equals("Template"))
            {
                AttachedTemplate(this.Tool, e.CanvasPoint);
            }
        }

        /// <summary>
        /// A finished line. ToolType is not checked here. The element is created with NaN for both
        /// width and height, then added at the canvas point through the same undo path as a
        /// rectangle.
        /// </summary>
        void sbView_ToolLineDrawComplate(WPF.Controls.UIDesigner.MotionCanvas.LineDrawComplateEventArgs e)
        {
            UIElement el = SBViewHelper.GetNewElement(Tool, e.CanvasPoint, new Size(Double.NaN, Double.NaN));
            if (el == null) return;

            // Only an SB_Line property receives the drawn endpoints. Any other element made by the
            // line tool keeps its default geometry.
            if (((IDsnControl)el).DsnProperty is SB_Line)
            {
                SB_Line line = ((IDsnControl)el).DsnProperty as SB_Line;
                line.X1 = e.StartPoint.X;
                line.Y1 = e.StartPoint.Y;
                line.X2 = e.EndPoint.X;
                line.Y2 = e.EndPoint.Y;
            }

            AddUnitAddElement(el, e.CanvasPoint);
        }

        /// <summary>
        /// A drop onto the design area. The dropped data is a pair: its display part is an element
        /// ID, and its value part is a template ID.
        /// </summary>
        void sbView_DesignAreaDrop(Point point, object data)
        {
            if (ToolType == null || ToolType.Equals("Component"))
            {
                // Components are snapped to the grid before they are created, so the first add and
                // a later redo use the same snapped point. Templates are placed at the raw drop
                // point.
                point = new Point(UIDesignerHelper.SnapToGrid(point.X), UIDesignerHelper.SnapToGrid(point.Y));

                #region AddElement

                string elementID = ItemPairs.GetDisplay(data);

                UIElement el = SBViewHelper.GetNewElement(elementID, point, new Size(0, 0));
                if (el == null) return;

                AddUnitAddElement(el, point);

                #endregion
            }
            else if (ToolType.Equals("Template"))
            {
                AttachedTemplate(ItemPairs.GetValue(data).ToString(), point);
            }
        }

        /// <summary>
        /// Shortcuts are handled on KeyUp, and this handler does nothing.
        /// </summary>
        void sbView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        void sbView_KeyUp(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+C and similar combinations fall
            // through. Delete is matched with no modifier check, so Ctrl+Delete also removes the
            // selection.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.C)
            {
                this.ActCmdCopy();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.V)
            {
                this.ActCmdPaste();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Z)
            {
                this.ActCmdUndo();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Y)
            {
                this.ActCmdRedo();
            }
            else if (e.Key == Key.Delete)
            {
                ActCmdRemoveElement();
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Inserts a stored template. Each component is built in Design mode, the smallest Left and
        /// Top over all of them are found, and the negated values are passed as offsets. The
        /// group's top-left corner then lands on the given point. Example: components at (40,30)
        /// and (100,80) become (0,0) and (60,50), and a drop at (200,150) places them at (200,150)
        /// and (260,200).
        /// </summary>
        private void AttachedTemplate(string templateID, Point offset)
        {
            // A missing config, or one that is not a Template, gives null. The method then returns
            // without adding anything.
            Biz.Config.Template template = SBDataContext.GetConfig(SB.Common.CodeLib.CONFIG_TYPE.Template, templateID) as Biz.Config.Template;
            if (template == null) return;

            // The extreme start values make the first loaded component set each bound. If no
            // component loads, the element list is empty and these values are never applied to any
            // element.
            double left = double.MaxValue, top = double.MaxValue, rigth = double.MinValue, bottom = double.MinValue;

            List<UIElement> elements = new List<UIElement>();

            Element element;
            UIElement newElement;
            IDsnProperty dsnProperty;

            foreach (var item in template.Components)
            {
                element = item.Value as Element;

                newElement = SBViewHelper.LoadElementByConfig(element, DsnElementMode.Design);
                // Components that cannot be built are skipped and do not count toward the bounds.
                if (newElement == null) continue;

                dsnProperty = ((IDsnControl)newElement).DsnProperty;

                if (left > dsnProperty.Left)
                    left = dsnProperty.Left;

                if (top > dsnProperty.Top)
                    top = dsnProperty.Top;

                if (bottom < (dsnProperty.Top + dsnProperty.Height))
                    bottom = (dsnProperty.Top + dsnProperty.Height);

                if (rigth < (dsnProperty.Left + dsnProperty.Width))
                    rigth = (dsnProperty.Left + dsnProperty.Width);

                elements.Add(newElement);
            }

            // Offsets are negated so that adding them moves the minimum Left and Top to zero
            // before the drop point is added.
            AddUnitAddTempalte(elements, left * -1, top * -1, offset);
        }

        /// <summary>
        /// The one place where an element enters the canvas. Load, add, paste, template insert,
        /// group and ungroup all pass through it, so changes here affect all of them. It gives the
        /// element a context menu, a name that is unique in the view, Design mode and a default
        /// portlet title. Any panel children also get context menus.
        /// </summary>
        private UIElement AddNewElement(UIElement el, Point point)
        {
            SetElementContextMenu(el);

            ISBControlProperty sbProperty = ((IDsnControl)el).DsnProperty as ISBControlProperty;

            #region Set Name

            // The name is set before the element is added, so the scan of existing elements does
            // not include this element itself. An element re-added by redo keeps its old name,
            // because once it has been removed no other element holds that name.
            sbProperty.Name = GetNameForNewElement(sbProperty);

            #endregion

            sbView.AddElement(el, point);

            sbProperty.Mode = DsnElementMode.Design;

            // The title is filled only when it is null. Loaded, copied or empty-string titles are
            // kept.
            if (sbProperty.HasProperty("PortletTitle"))
            {
                if (sbProperty.GetValue("PortletTitle") == null)
                {
                    sbProperty.SetValue("PortletTitle", sbProperty.Name);
                }
            }

            //Group, Image ContextMenu 설정
            if (el is IDsnPanel)
            {
                // Group and image panels carry child elements, which need their own menus so that
                // commands can find them through GetElementByCommmand.
                foreach (UIElement element in (el as IDsnPanel).GetAllElements())
                {
                    SetElementContextMenu(element);
                }
            }

            ((Control)el).Loaded += delegate(object sender, RoutedEventArgs e)
            {
                ISBControl item = sender as ISBControl;

                ((NotifyDependencyObject)item.DsnProperty).NotifyPropertyChanged("Mode");
            };

            return el;
        }

        /// <summary>
        /// Each element gets its own ThisCommand and ContextMenu, whose handlers call back into
        /// this model. An element that already has a menu keeps it, so re-adding an element neither
        /// replaces its menu nor subscribes again.
        /// </summary>
        void SetElementContextMenu(UIElement el)
        {
            if (((FrameworkElement)el).ContextMenu != null) return;

            ThisCommand menuCommand = new ThisCommand();
            menuCommand.ExecuteCommand += elementMenu_ExecuteCommand;
            menuCommand.CanExecuteCommand += elementMenu_CanExecuteCommand;

            ContextMenu menu = FMenuItems.GetContextMenu(menuCommand.MenuItems);
            // WPF closes the menu before its command runs, so the menu opened last is kept.
            menu.Opened += (s, e) => openedMenu = menu;

            ((FrameworkElement)el).ContextMenu = menu;
        }

        /// <summary>
        /// Menu of the element last right-clicked. It is never reset, so it still points to the
        /// last menu after that menu closes; GetElementByCommmand compares against it to find the
        /// command's target.
        /// </summary>
        ContextMenu openedMenu;

        /// <summary>
        /// Keeps the element's current name when it is non-empty and no element in the view has it.
        /// Otherwise it builds "property name + number", where the number is one more than the
        /// count of view elements of the same type. Example: if GetPropertyName gives P and two
        /// elements of that type are on the canvas, the name is "P 3".
        /// </summary>
        private string GetNameForNewElement(ISBControlProperty sbProperty)
        {
            string name = null;

            #region set Name

            if (!sbProperty.Name.IsNullEmpty())
            {
                // A match count below one means the name is free.
                if (sbView.GetAllElements(true).Where(p => ((ISBControlProperty)((IDsnControl)p).DsnProperty).Name.Equals(sbProperty.Name)).Count() < 1)
                {
                    name = sbProperty.Name;
                }
            }

            if (name.IsNullEmpty())
            {
                // Counts are taken by runtime type of the view elements against the property's
                // element type, not by name.
                long elCount = sbView.GetAllElements(true).LongCount(p => p.GetType() == sbProperty.element.GetType());

                name = String.Format("{0} {1}", sbProperty.GetPropertyName(), ++elCount);
            }
            #endregion

            return name;
        }

        #region elementMenu event

        /// <summary>
        /// Dispatches a context-menu command by its name string, so each name must match exactly
        /// the one given in ThisCommand. The parent items "cmdGroup" and "cmdMapping" have no
        /// branch here, so choosing them does nothing.
        /// </summary>
        void elementMenu_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdGroupCanvas"))
            {
                this.ActCmdGroup(Dsn_GroupElement.emPanelType.Canvas);
            }
            else if (cb.Name.Equals("cmdGroupStack"))
            {
                this.ActCmdGroup(Dsn_GroupElement.emPanelType.StackPanel);
            }
            else if (cb.Name.Equals("cmdGroupUniform"))
            {
                this.ActCmdGroup(Dsn_GroupElement.emPanelType.UniformGrid);
            }
            else if (cb.Name.Equals("cmdUnGroup"))
            {
                this.ActcmdUnGroup();
            }
            else if (cb.Name.Equals("cmdFront"))
            {
                sbView.ActCmdFront();
            }
            else if (cb.Name.Equals("cmdBack"))
            {
                sbView.ActCmdBack();
            }
            else if (cb.Name.Equals("cmdForward"))
            {
                sbView.ActCmdForward();
            }
            else if (cb.Name.Equals("cmdBackward"))
            {
                sbView.ActCmdBackward();
            }
            else if (cb.Name.Equals("cmdCopy"))
            {
                this.ActCmdCopy();
            }
            else if (cb.Name.Equals("cmdPaste"))
            {
                this.ActCmdPaste();
            }
            else if (cb.Name.Equals("cmdRemove"))
            {
                this.ActCmdRemoveElement();
            }
            else if (cb.Name.Equals("cmdMappingData"))
            {
                // Mapping commands work on the one element whose menu was opened; nothing happens
                // if it is not found.
                var frw = GetElementByCommmand(sbView.GetSelectionElements(true));
                if (frw == null) return;
                var sbProperty = ((ISBControl)frw).DsnProperty as ISBControlProperty;

                // The dialog editor receives the property object as its context and the current
                // value as the selected value, and returns the edited value through the ref
                // argument.
                object[] param = new object[2];
                param[0] = sbProperty;  //dataContext
                param[1] = sbProperty.Data;     //selectedValue

                object newValue = null;

                // The value is stored only when the dialog returns true. If it returns an object
                // of another type, the cast gives null and that null is stored.
                if (SBViewHelperManager.ShowViewDialogEditor(typeof(ViewDialogEditorData), param, ref newValue))
                {
                    sbProperty.Data = newValue as SBPropertyData;
                }
            }
            else if (cb.Name.Equals("cmdMappingEvent"))
            {
                // Same flow as the data mapping, for the element's Event value.
                var frw = GetElementByCommmand(sbView.GetSelectionElements(true));
                if (frw == null) return;
                var sbProperty = ((ISBControl)frw).DsnProperty as ISBControlProperty;

                object[] param = new object[2];
                param[0] = sbProperty;  //dataContext
                param[1] = sbProperty.Event;     //selectedValue

                object newValue = null;

                if (SBViewHelperManager.ShowViewDialogEditor(typeof(ViewDialogEditorEvent), param, ref newValue))
                {
                    sbProperty.Event = newValue as SBPropertyEvent;
                }
            }
            else if (cb.Name.Equals("cmdMappingAction"))
            {
                // Same flow as the data mapping, for the element's Action value.
                var frw = GetElementByCommmand(sbView.GetSelectionElements(true));
                if (frw == null) return;
                var sbProperty = ((ISBControl)frw).DsnProperty as ISBControlProperty;

                object[] param = new object[2];
                param[0] = sbProperty;  //dataContext
                param[1] = sbProperty.Action;     //selectedValue

                object newValue = null;

                if (SBViewHelperManager.ShowViewDialogEditor(typeof(ViewDialogEditorAction), param, ref newValue))
                {
                    sbProperty.Action = newValue as SBPropertyAction;
                }
            }
            else if (cb.Name.Equals("cmdSaveTemplate"))
            {
                ActCmdSaveTemplate();
            }
        }

        /// <summary>
        /// Enables menu items by command name. Group, ungroup and paste defer to the model's
        /// checks, and any name not matched below is enabled.
        /// </summary>
        bool elementMenu_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdGroup"))
            {
                return this.CanCmdGroup();
            }
            else if (cb.Name.Equals("cmdUnGroup"))
            {
                return this.CanCmdUnGroup();
            }
            else if (cb.Name.Equals("cmdPaste"))
            {
                return this.CanCmdPaste();
            }
            else if (cb.Name.Equals("cmdMapping"))
            {
                // The parent "Mapping" item is enabled when at least one of Data, Event and Action
                // is mappable, checked in that order and stopping at the first that is. If a
                // property is missing from the class, the result is false without checking the
                // rest. Example: Data ignored and Event present and not ignored gives true.
                var frw = GetElementByCommmand(sbView.GetSelectionElements(true));
                if (frw == null) return false;
                var sbProperty = ((ISBControl)frw).DsnProperty as ISBControlProperty;

                bool bResult;
                System.Reflection.PropertyInfo pi = null;

                //Data
                pi = (sbProperty).GetType().GetProperty("Data");
                if (pi == null) return false;

                PropertyIgnoreAttribute piAttribute = pi.GetAttribute<PropertyIgnoreAttribute>();
                // A property is mappable when it has no PropertyIgnoreAttribute, or has one whose
                // IsIgnore is false.
                bResult = piAttribute == null || piAttribute.IsIgnore == false;

                //Event
                if (!bResult)
                {
                    pi = (sbProperty).GetType().GetProperty("Event");
                    if (pi == null) return false;

                    piAttribute = pi.GetAttribute<PropertyIgnoreAttribute>();
                    bResult = piAttribute == null || piAttribute.IsIgnore == false;
                }

                //Action
                if (!bResult)
                {
                    pi = (sbProperty).GetType().GetProperty("Action");
                    if (pi == null) return false;

                    piAttribute = pi.GetAttribute<PropertyIgnoreAttribute>();
                    bResult = piAttribute == null || piAttribute.IsIgnore == false;
                }


                return bResult;
            }
            else if (cb.Name.Equals("cmdMappingData") || cb.Name.Equals("cmdMappingEvent") || cb.Name.Equals("cmdMappingAction"))
            {
                // Each sub-item checks only its own property, chosen by command name. Data is the
                // default for cmdMappingData.
                var frw = GetElementByCommmand(sbView.GetSelectionElements(true));
                if (frw == null) return false;
                var sbProperty = ((ISBControl)frw).DsnProperty as ISBControlProperty;

                string pName = "Data";
                if (cb.Name.Equals("cmdMappingEvent"))
                {
                    pName = "Event";
                }
                else if (cb.Name.Equals("cmdMappingAction"))
                {
                    pName = "Action";
                }

                System.Reflection.PropertyInfo pi = (sbProperty).GetType().GetProperty(pName);
                if (pi == null) return false;

                PropertyIgnoreAttribute piAttribute = pi.GetAttribute<PropertyIgnoreAttribute>();
                return piAttribute == null || piAttribute.IsIgnore == false;
            }

            return true;
        }

        /// <summary>
        /// Finds the element whose menu was opened last, looking into a panel's children when the
        /// panel's own menu is another.
        /// </summary>
        FrameworkElement GetElementByCommmand(IEnumerable<UIElement> elements)
        {
            // An element without a menu, or a non-panel element whose menu is another one, is
            // skipped, and the loop goes on to the next selected element.
            foreach (FrameworkElement frw in elements)
            {
                if (frw.ContextMenu != null)
                {
                    if (frw.ContextMenu == openedMenu)
                    {
                        return frw;
                    }
                    else if (frw is IDsnPanel)
                    {
                        // The first panel with another menu ends the search with its children's
                        // result, so later selected elements are never checked.
                        return GetElementByCommmand((frw as IDsnPanel).GetAllElements());
                    }
                }
            }

            // Null when no selected element or panel child owns the opened menu. Execute then does
            // nothing and CanExecute returns false.
            return null;
        }

        #endregion

        #endregion

        #endregion

        #region User Action multi

        /// <summary>
        /// At least one selected element is needed to copy.
        /// </summary>
        public bool CanCmdCopy()
        {
            if (sbView.GetSelectionElements(true).Count() < 1) return false;

            return true;
        }
        /// <summary>
        /// Only checks that a copy has happened. An empty array from copying an empty selection
        /// still enables paste, which then adds nothing.
        /// </summary>
        public bool CanCmdPaste()
        {
            if (CopyElements == null) return false;

            return true;
        }
        /// <summary>
        /// Grouping from the menu needs two or more selected elements. ActCmdGroup itself goes
        /// ahead with a single element.
        /// </summary>
        public bool CanCmdGroup()
        {
            if (sbView.GetSelectionElements(true).Count() < 2) return false;

            return true;
        }
        /// <summary>
        /// Only the first selected element is looked at. It must be a panel.
        /// </summary>
        public bool CanCmdUnGroup()
        {
            return sbView.GetSelectionElements(true).FirstOrDefault() is IDsnPanel;
        }

        public bool CanUndo()
        {
            return UndoManager.CanUndo;
        }

        public bool CanRedo()
        {
            return UndoManager.CanRedo;
        }

        #endregion

        #region User Action by Toolbar or Menu

        /// <summary>
        /// Copy
        /// </summary>
        public void ActCmdCopy()
        {
            // Stores references to the selected elements, not clones. Clones are made on each
            // paste from the originals as they are at that moment, so edits made before pasting
            // show up in the copies.
            CopyElements = sbView.GetSelectionElements(true).ToArray();
            // Resets the cascade. The first paste after a copy is shifted by 16, the next by 32,
            // and so on.
            pastePositionOffset = 16;

            AppInfo.ShowStatusMessage("Elements Copy", TimeSpan.FromSeconds(0.4));
        }

        /// <summary>
        /// Paste
        /// </summary>
        public void ActCmdPaste()
        {
            // Clones every copied element, registers an undo unit, then adds the clones shifted by
            // the current offset. Example: an original at (100,50) pastes to (116,66), and a
            // second paste from the same copy goes to (132,82).
            if (CopyElements == null) return;

            //Undo 단위의 copy elements를 생성한다.
            WaitHelper.Wait(true);

            List<UIElement> elements = new List<UIElement>();
            UIElement el;
            foreach (UIElement element in CopyElements)
            {
                el = ClonePasteElement(element);
                elements.Add(el);
            }

            UndoUnit unit = new UndoUnit("Elements Paste");
            unit.UndoAction = delegate(UndoUnit undoUnit)
            {
                UnitRemoveElements(elements);
            };
            unit.RedoAction = delegate(UndoUnit undoUnit)
            {
                // Redo uses zero offsets because the first UnitAddElements call already wrote the
                // shifted Left and Top into each clone's property.
                UnitAddElements(elements, 0, 0, new Point());
            };

            // The unit is registered before the clones are added, like every other edit in this
            // model.
            UndoManager.AddUnit(unit);

            UnitAddElements(elements, pastePositionOffset, pastePositionOffset, new Point());

            // Advances the cascade so repeated pastes do not stack on the same spot.
            pastePositionOffset += 16;

            WaitHelper.Wait(false);
        }

        /// <summary>
        /// Remove
        /// </summary>
        public void ActCmdRemoveElement()
        {
            // The selection is captured once, so undo and redo work on the same instances. Undo
            // re-adds them at their stored Left and Top.
            UIElement[] elements = sbView.GetSelectionElements(true).ToArray();

            //Undo
            UndoUnit unit = new UndoUnit("Remove Elements");
            unit.UndoAction = delegate(UndoUnit undoUnit)
            {
                UnitAddElements(elements, 0, 0, new Point());
            };
            unit.RedoAction = delegate(UndoUnit undoUnit)
            {
                UnitRemoveElements(elements);
            };
            // The elements are not disposed here, because undo re-adds these same instances. Final
            // cleanup is left to the unit's DisposeAction.
            unit.DisposeAction = delegate(UndoUnit undoUnit)
            {
                ElementDisposeAction(elements);
            };
            UndoManager.AddUnit(unit);

            //RemoveElement
            UnitRemoveElements(elements);
        }

        /// <summary>
        /// Builds a new Template config from the selected elements, each converted to an Element
        /// config and keyed by its ID, so a later element with the same ID replaces an earlier one.
        /// Positions are stored as they are; AttachedTemplate moves them relative to their top-left
        /// corner when inserting.
        /// </summary>
        public void ActCmdSaveTemplate()
        {
            var config = SB.UI.Common.Class.SBDataHelper.Factory.GetConfig(SB.Common.CodeLib.CONFIG_TYPE.Template) as Biz.Config.Template;
            config.Components = SB.UI.Common.Class.SBDataHelper.Factory.CreatePropertyCollection();
            foreach (UIElement element in sbView.GetSelectionElements(true))
            {
                IDsnProperty dobj = ((IDsnControl)element).DsnProperty;
                Element el = SBViewHelper.GetElementConfig(dobj);
                config.Components.Set(el.ID, el);
            }

            SBViewHelperManager.TemplateCreate(config);
        }

        /// <summary>
        /// Makes a fresh instance of the element's runtime type by sealing a DataTemplate around a
        /// FrameworkElementFactory and loading its content. Properties are then copied across, a
        /// context menu is set, and for panels the children are cloned too.
        /// </summary>
        private UIElement ClonePasteElement(UIElement el)
        {
            FrameworkElementFactory factory = new FrameworkElementFactory(el.GetType());

            DataTemplate dt = new DataTemplate();
            dt.VisualTree = factory;

            dt.Seal();

            UIElement newElement = dt.LoadContent() as UIElement;

            IDsnProperty dsnProperty = ((IDsnControl)el).DsnProperty;

            #region Property Type Change

            // Labels and charts use one control class for several property classes, so the clone
            // is switched to the subtype that matches the source's property class. Other control
            // types need no switch.
            if (el is SBLabel)
            {
                if (dsnProperty is SB_Header)
                {
                    (newElement as SBLabel).SetPropertyType(SBLabel.emPropertyType.Header);
                }
                else if (dsnProperty is SB_Body)
                {
                    (newElement as SBLabel).SetPropertyType(SBLabel.emPropertyType.Body);
                }
                else if (dsnProperty is SB_DataLabel)
                {
                    (newElement as SBLabel).SetPropertyType(SBLabel.emPropertyType.DataLabel);
                }
                else if (dsnProperty is SB_Label)
                {
                    (newElement as SBLabel).SetPropertyType(SBLabel.emPropertyType.Label);
                }
                else
                {
                    WindowsHelper.MsgBox개발참조();
                }
            }
            else if (el is SBDataChart)
            {
                if (dsnProperty is SB_LineChart)
                {
                    (newElement as SBDataChart).SeriesType = WPF.Infragistics.Controls.uDataChart.CHART_TYPE.Line;
                }
                else if (dsnProperty is SB_AreaChart)
                {
                    (newElement as SBDataChart).SeriesType = WPF.Infragistics.Controls.uDataChart.CHART_TYPE.Area;
                }
                else if (dsnProperty is SB_BarChart)
                {
                    (newElement as SBDataChart).SeriesType = WPF.Infragistics.Controls.uDataChart.CHART_TYPE.Bar;
                }
                else if (dsnProperty is SB_ColumnChart)
                {
                    (newElement as SBDataChart).SeriesType = WPF.Infragistics.Controls.uDataChart.CHART_TYPE.Column;
                }
                else
                {
                    WindowsHelper.MsgBox개발참조();
                }
            }

            #endregion

            IDsnProperty dsnPropertyNew = ((IDsnControl)newElement).DsnProperty;
            // The property copy runs after the subtype switch and reads the clone's DsnProperty
            // only then.
            dsnProperty.Copy(dsnPropertyNew);

            // The clone gets its own menu. Menus are never shared with the source element.
            SetElementContextMenu(newElement);

            if (el is IDsnPanel)
            {
                (newElement as IDsnPanel).IsDesignMode = true;
                // Children are cloned later, at Loaded dispatcher priority, and read from the
                // source panel at that time. The panel returned here is still empty, so callers
                // position and select it before its children exist.
                newElement.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Threading.ThreadStart(() =>
                    {
                        foreach (UIElement childEl in (el as IDsnPanel).GetAllElements())
                        {
                            UIElement newChildElement = ClonePasteElement(childEl);

                            (newElement as IDsnPanel).AddElement(newChildElement);
                            ((SBControlProperty)((IDsnControl)newChildElement).DsnProperty).NotifyPropertyChanged("Mode");
                        }
                    }));
            }

            return newElement;
        }

        /// <summary>
        /// Group
        /// </summary>
        /// <param name="panelType"></param>
        public void ActCmdGroup(Dsn_GroupElement.emPanelType panelType)
        {
            // Wraps the selection in a new container of the requested panel type. Undo ungroups it
            // and restores each element's saved size and location; redo groups the same container
            // and elements again.
            UIElement[] elements = sbView.GetSelectionElements(true).ToArray();
            if (elements.Count() < 1) return;

            IDsnPanel dsnContainer = null;

            if (panelType == Dsn_GroupElement.emPanelType.Canvas)
            {
                dsnContainer = new SBGroupCanvas();
            }
            else if (panelType == Dsn_GroupElement.emPanelType.StackPanel)
            {
                dsnContainer = new SBGroupStackPanel();
            }
            else if (panelType == Dsn_GroupElement.emPanelType.UniformGrid)
            {
                dsnContainer = new SBGroupUniformGrid();
            }
            else
            {
                WindowsHelper.MsgBox개발참조();
            }

            dsnContainer.IsDesignMode = true;

            //Undo

            UndoUnit unit = new UndoUnit("Group");
            unit.UndoAction = delegate(UndoUnit undoUnit)
            {
                // UnitUnGroup first places each element at its on-screen position, and the Load
                // calls then bring back the values saved just before grouping.
                UnitUnGroup(dsnContainer);

                //LoadUnitValueOfSize
                foreach (UIElement el in elements)
                {
                    ((IDsnControl)el).DsnProperty.LoadUnitValueOfSize();
                    ((IDsnControl)el).DsnProperty.LoadUnitValueOfLocation();
                }
            };
            unit.RedoAction = delegate(UndoUnit undoUnit)
            {
                UnitGroup(dsnContainer, elements);
            };

            UndoManager.AddUnit(unit);

            //페널로 변경하면서 리사이징하면 원래크기로 되돌아감.
            //Undo를 위해 리사이징 저장한다.
            foreach (UIElement el in elements)
            {
                ((IDsnControl)el).DsnProperty.SaveUnitValueOfSize();
                ((IDsnControl)el).DsnProperty.SaveUnitValueOfLocation();
            }

            // Sizes and locations are saved above, before the elements move into the panel, so
            // undo can bring them back.
            UnitGroup(dsnContainer, elements);
        }

        /// <summary>
        /// UnGroup
        /// </summary>
        public void ActcmdUnGroup()
        {
            //group element
            IDsnPanel dsnContainer = sbView.GetSelectionElements(true).First() as IDsnPanel;

            if (dsnContainer == null) return;

            UIElement[] elements = dsnContainer.GetAllElements().ToArray();

            //UNDO
            UndoUnit unit = new UndoUnit("UnGroup");
            unit.UndoAction = delegate(UndoUnit undoUnit)
            {
                UnitGroup(dsnContainer, elements);
            };
            unit.RedoAction = delegate(UndoUnit undoUnit)
            {
                UnitUnGroup(dsnContainer);
            };

            UndoManager.AddUnit(unit);

            //페널로 변경하면서 리사이징하면 원래크기로 되돌아감.
            //Undo를 위해 리사이징 저장한다.
            foreach (UIElement el in elements)
            {
                ((IDsnControl)el).DsnProperty.SaveUnitValueOfSize();
            }

            UnitUnGroup(dsnContainer);

            foreach (UIElement el in elements)
            {
                ((IDsnControl)el).DsnProperty.LoadUnitValueOfSize();
            }
        }

        /// <summary>
        /// Undo
        /// </summary>
        public void ActCmdUndo()
        {
            UndoManager.Undo();
        }

        /// <summary>
        /// Redo
        /// </summary>
        public void ActCmdRedo()
        {
            UndoManager.Redo();
        }

        #endregion

        #region action

        /// <summary>
        /// Raises a change notification only when the value actually changes.
        /// </summary>
        public Boolean IsModify
        {
            get { return variables.IsModify; }
            set
            {
                if (variables.IsModify.Equals(value)) return;

                variables.IsModify = value;

                NotifyPropertyChanged("IsModify");
            }
        }

        /// <summary>
        /// Tells the draw and drop handlers how to read Tool or dropped data. Null is handled like
        /// "Component".
        /// </summary>
        public String ToolType { get; set; }

        /// <summary>
        /// Switches the canvas mode from the tool name. Null becomes "Arrow" (design); "Hand" pans;
        /// "Line" draws lines. Any other string, such as an element or template ID, draws
        /// rectangles, and the finished rectangle then reaches ToolRectDrawComplate with this Tool.
        /// Only the Hand branch sets the cursor.
        /// </summary>
        public String Tool
        {
            get { return variables.Tool; }
            set
            {
                if (value == null)
                    value = "Arrow";

                variables.Tool = value;

                if (Tool.Equals("Arrow"))
                {
                    sbView.Mode = UIDesigner.emMode.Design;
                }
                else if (Tool.Equals("Hand"))
                {
                    sbView.Mode = UIDesigner.emMode.Panning;
                    sbView.Cursor = Cursors.Hand;
                }
                else if (Tool.Equals("Line"))
                {
                    sbView.Mode = UIDesigner.emMode.LineDrawing;
                }
                else
                {
                    sbView.Mode = UIDesigner.emMode.RectDrawing;
                }
            }
        }

        /// <summary>
        /// Null when the view has no extended property object.
        /// </summary>
        public String ViewID { get { return sbView.DsnPropertyEx == null ? null : sbView.DsnPropertyEx.ID; } }

        /// <summary>
        /// Notifies on every set, even when the value is the same.
        /// </summary>
        public String ViewName
        {
            get { return variables.ViewName; }
            set
            {
                variables.ViewName = value;

                NotifyPropertyChanged("ViewName");
            }
        }

        /// <summary>
        /// Builds the config to store. View-level properties are copied from the canvas, then the
        /// element list is cleared and rebuilt from every element in the view, keyed by element ID.
        /// The config is returned without being saved.
        /// </summary>
        public Biz.Config.View GetViewConfig(string viewID)
        {
            Biz.Config.View config = SBViewHelper.GetViewConfigExceptNew(viewID);

            SBViewHelper.SetViewConfigByProperty(config, sbView.DsnProperty);
            config.Elements.Clear();

            IDsnControl dsnControl;
            ISBControlProperty sbProperty;

            Biz.Config.Element element;
            foreach (UIElement el in sbView.GetAllElements(true))
            {
                dsnControl = el as IDsnControl;
                sbProperty = dsnControl.DsnProperty as ISBControlProperty;

                element = SBViewHelper.GetElementConfig(sbProperty);
                config.Elements.Set(element.ID, element);
            }

            return config;
        }

        #region Command Management

        /// <summary>
        /// Command set behind each element's context menu. Each CommandBase carries the name string
        /// that the model's execute and can-execute handlers compare against. The order of the
        /// MenuItems calls fixes the menu layout: a Group submenu, Ungroup, the z-order group,
        /// Copy/Paste/Delete, a Mapping submenu with Data, Event and Action, and Save Template.
        /// </summary>
        public class ThisCommand : ModelBase, IFMenuCommand
        {
            #region IFMenuCommand Members

            public FMenuItems MenuItems { get; set; }

            public CommandBase cmdGroup { get; set; }
            public CommandBase cmdUnGroup { get; set; }
            public CommandBase cmdGroupCanvas { get; set; }
            public CommandBase cmdGroupStack { get; set; }
            public CommandBase cmdGroupUniform { get; set; }
            public CommandBase cmdFront { get; set; }
            public CommandBase cmdBack { get; set; }
            public CommandBase cmdForward { get; set; }
            public CommandBase cmdBackward { get; set; }
            public CommandBase cmdCopy { get; set; }
            public CommandBase cmdPaste { get; set; }
            public CommandBase cmdRemove { get; set; }
            public CommandBase cmdMapping { get; set; }
            public CommandBase cmdMappingData { get; set; }
            public CommandBase cmdMappingEvent { get; set; }
            public CommandBase cmdMappingAction { get; set; }
            public CommandBase cmdSaveTemplate { get; set; }

            public ThisCommand()
            {
                cmdGroup = new CommandBase(this, "cmdGroup");
                cmdUnGroup = new CommandBase(this, "cmdUnGroup");

                cmdGroupCanvas = new CommandBase(this, "cmdGroupCanvas");
                cmdGroupStack = new CommandBase(this, "cmdGroupStack");
                cmdGroupUniform = new CommandBase(this, "cmdGroupUniform");

                cmdFront = new CommandBase(this, "cmdFront");
                cmdForward = new CommandBase(this, "cmdForward");
                cmdBackward = new CommandBase(this, "cmdBackward");
                cmdBack = new CommandBase(this, "cmdBack");

                cmdCopy = new CommandBase(this, "cmdCopy");
                cmdPaste = new CommandBase(this, "cmdPaste");
                cmdRemove = new CommandBase(this, "cmdRemove");

                cmdMapping = new CommandBase(this, "cmdMapping");
                cmdMappingData = new CommandBase(this, "cmdMappingData");
                cmdMappingEvent = new CommandBase(this, "cmdMappingEvent");
                cmdMappingAction = new CommandBase(this, "cmdMappingAction");

                cmdSaveTemplate = new CommandBase(this, "cmdSaveTemplate");

                MenuItems = new FMenuItems();

                FMenuItem menuGroup = MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Edit_Group, cmdGroup, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_group.png"));
                menuGroup.Add(new FMenuItem("Canvas", cmdGroupCanvas, null, false, true));
                menuGroup.Add(new FMenuItem("StackPanel", cmdGroupStack, null, false, true));
                menuGroup.Add(new FMenuItem("UniformGrid", cmdGroupUniform, null, false, true));

                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Edit_Ungroup, cmdUnGroup, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_ungroup.png"));
                MenuItems.AddSeparator();
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Form_Order_Front, cmdFront, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_bringtofront.png"));
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Form_Order_Back, cmdBack, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_sendtoback.png"));
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Form_Order_Forward, cmdForward, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_brintforward.png"));
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Form_Order_Backward, cmdBackward, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_sendbackward.png"));
                MenuItems.AddSeparator();
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Edit_Copy, cmdCopy, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_copy.png"));
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Edit_Paste, cmdPaste, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_paste.png"));
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Edit_Delete, cmdRemove, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_delete.png"));
                MenuItems.AddSeparator();
                FMenuItem menuMapping = MenuItems.AddMenuItem(new FMenuItem("Mapping", cmdMapping, null, true, true));
                menuMapping.Add(new FMenuItem("Data", cmdMappingData, null, true, true));
                menuMapping.Add(new FMenuItem("Event", cmdMappingEvent, null, true, true));
                menuMapping.Add(new FMenuItem("Action", cmdMappingAction, null, true, true));
                MenuItems.AddMenuItem(Common.Language.Lang.Manager_MainMenu_Edit_SaveTemplate, cmdSaveTemplate, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_saveastemplate.png"));

                #endregion
            }
        }

        #endregion

        #region CRUD

        /// <summary>
        /// 현재 뷰의 내용으로 뷰리스트에 새로운 뷰를 추가하거나 현재 뷰의 내용으로 뷰리스트에 업데이트 함.
        /// </summary>
        /// <returns>저장하기 성공 실패</returns>
        public Boolean SaveView(Boolean isTemporaryObject = false)
        {
            // Checks whether the view is already stored before building the config, to decide
            // between create and update. Unless the save is temporary, it also writes a PNG
            // thumbnail named by the config ID under the ViewThumb local folder and registers it.
            // A successful save that is not temporary clears undo history, so temporary saves keep
            // the modified state.
            const Boolean isWaitMaintain = false;

            int waitKey = WaitHelper.WaitStart(Common.Language.Lang.Common_Status_Writing, isWaitMaintain);

            String viewID = sbView.DsnProperty.ID;

            // Decided from the current ID before GetViewConfig runs, so the choice refers to the
            // ID the view had on entry.
            Boolean isNewObject = !SBDataContext.IsContainObject(SB.Common.CodeLib.CONFIG_TYPE.View, viewID);
            Biz.Config.View config = GetViewConfig(viewID);

            if (!isTemporaryObject)
            {
                //기존 이미지 파일 overwrite.

                //create image
                string imagePath = Common.ImageManager.LocalPath + ImageHelper.IMAGE_TYPE.ViewThumb.ToString() + "\\" + config.ID + ".png";
                ImageSource newImage = sbView.GetThumbnailImage();

                BitmapSource imageSource = newImage as BitmapSource;
                ConvertHelper.BitmapSourceToPngFile(imageSource, imagePath);

                SBDataContext.SaveImage(ImageHelper.IMAGE_TYPE.ViewThumb, null, imagePath);
            }

            Boolean bResult = false;

            //Save DB
            if (isNewObject)
            {
                bResult = SBDataContext.CreateConfig(SB.Common.CodeLib.CONFIG_TYPE.View, config);
                // A newly created view takes the config's ID, so later saves update that record.
                sbView.DsnProperty.ID = config.ID;
            }
            else
            {
                bResult = SBDataContext.UpdateConfig(SB.Common.CodeLib.CONFIG_TYPE.View, config);
            }

            WaitHelper.WaitEnd(waitKey);
            if (bResult && !isTemporaryObject)
            {
                UndoManager.Clear();
            }
            return bResult;
        }

        /// <summary>
        /// Asks for a new name and description, seeded with the current ones. The dialog's results
        /// are read from tmpVariables slots 0 and 1. A view not yet stored is simply renamed and
        /// saved. A stored view is written as a separate new config with its own thumbnail, and
        /// that copy is then opened for editing. A cancelled dialog returns a failed result with no
        /// message.
        /// </summary>
        public ReturnData SaveAsView()
        {
            string viewID = sbView.DsnPropertyEx.ID;

            ReturnData result = new ReturnData(false);

            WPF.AppCore.Controls.View view = PrjFactory.View(PrjFactory.emView.ViewSaveAsSBView, new object[] { sbView.DsnPropertyEx.Name, sbView.DsnPropertyEx.Description });

            winWindow win = new winWindow(view, winWindow.emWindowMode.Normal);
            if (win.ShowDialog())
            {
                int waitKey = WaitHelper.WaitStart();

                try
                {
                    string newViewName = TypeHelper.c.Str(absAppInfo.tmpVariables.Values[0]);
                    string newViewDescription = TypeHelper.c.Str(absAppInfo.tmpVariables.Values[1]);

                    Biz.Config.View originalViewConfig = SBDataContext.GetConfig(SB.Common.CodeLib.CONFIG_TYPE.View, viewID) as Biz.Config.View;

                    // No stored original means the current view itself becomes the saved one.
                    if (originalViewConfig == null)
                    {
                        ViewName = newViewName;     //readonly binding
                        sbView.DsnPropertyEx.Name = newViewName;
                        sbView.DsnPropertyEx.Description = newViewDescription;

                        result.IsSuccess = SaveView();
                    }
                    else
                    {
                        // Passing null makes GetViewConfig start from a new config, so the
                        // original's record is left as it is.
                        Biz.Config.View config = GetViewConfig(null);

                        config.Name = newViewName;
                        config.Description = newViewDescription;

                        config.Creator = LoginData.UserID;
                        // Local time in sortable year-month-day, 24-hour form.
                        config.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        config.Properties.Set("ID", config.ID);
                        config.Properties.Set("Name", newViewName);
                        config.Properties.Set("Description", newViewDescription);

                        //create image
                        string imagePath = Common.ImageManager.LocalPath + ImageHelper.IMAGE_TYPE.ViewThumb.ToString() + "\\" + config.ID + ".png";
                        ImageSource newImage = sbView.GetThumbnailImage();

                        BitmapSource imageSource = newImage as BitmapSource;
                        ConvertHelper.BitmapSourceToPngFile(imageSource, imagePath);

                        SBDataContext.SaveImage(ImageHelper.IMAGE_TYPE.ViewThumb, null, imagePath);

                        result.IsSuccess = SBDataContext.CreateConfig(SB.Common.CodeLib.CONFIG_TYPE.View, config);
                        if (result.IsSuccess)
                        {
                            // Marks the current view unmodified only after the new config has been
                            // created.
                            IsModify = false;

                            PrjActions.ViewEdit(config.ID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.IsSuccess = false;
                    // On any exception the message comes from the last database return data, the
                    // error is shown, and the wait indicator is always ended by the finally block.
                    result.Message = SBDataContext.LastDBReturnData.ReturnValue;
                    WindowsHelper.MsgExceptionCatch(ex);
                }
                finally
                {
                    WaitHelper.WaitEnd(waitKey);
                }
            }

            return result;
        }

        /// <summary>
        /// viewID에 해당하는 view를 엔티티 정보로 현재 뷰를 불러옴.
        /// </summary>
        /// <param name="viewID"></param>
        public void LoadView(string viewID)
        {
            // Resets undo, reinitialises the canvas and, when an ID is given, rebuilds every
            // element from the stored config. Elements are added through AddNewElement directly,
            // not through undo units, so a freshly loaded view is not marked modified. A null ID
            // leaves an empty view.
            const Boolean isWaitMaintain = false;

            int waitKey = WaitHelper.WaitStart(Common.Language.Lang.Common_Status_Writing, isWaitMaintain);

            UndoManager.Clear();

            sbView.InitControls();

            // Mirrors later view name changes into ViewName. Each LoadView call subscribes again.
            sbView.DsnPropertyEx.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);

            // Blocks view events while elements are added in bulk. They are unblocked once all
            // elements are in.
            sbView.IsEventBlocked = true;

            if (viewID != null)
            {
                Biz.Config.View originalViewConfig = SBDataContext.GetObject(SB.Common.CodeLib.CONFIG_TYPE.View, viewID) as Biz.Config.View;

                SBViewHelper.SetViewPropertyByConfig(sbView.DsnProperty, originalViewConfig);

                Biz.Config.Element elementConfig;
                UIElement el;
                IDsnProperty dsnProperty;
                foreach (KeyValuePair<string, object> element in originalViewConfig.Elements)
                {
                    elementConfig = element.Value as Biz.Config.Element;
                    el = SBViewHelper.LoadElementByConfig(elementConfig, DsnElementMode.Design);

                    // Elements that fail to load are skipped without notice.
                    if (el != null)
                    {
                        dsnProperty = ((IDsnControl)el).DsnProperty;

                        AddNewElement(el, new Point(dsnProperty.Left, dsnProperty.Top));
                    }
                }
            }

            sbView.IsEventBlocked = false;

            WaitHelper.WaitEnd(waitKey);
        }

        void DsnPropertyEx_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null or empty property name, which signals that all properties changed, is
            // ignored. Only Name is mirrored.
            if (e.PropertyName.IsNullEmpty()) return;

            if (e.PropertyName.Equals("Name"))
            {
                ViewName = sbView.DsnPropertyEx.Name;
            }
        }

        #endregion

        #region Action Elements

        #region add element

        /// <summary>
        /// Registers an undo unit for one element, then adds the element. Undo removes that
        /// instance, and redo adds it again at the same point and re-checks its name.
        /// </summary>
        void AddUnitAddElement(UIElement el, Point point)
        {
            //undo
            UndoUnit unit = new UndoUnit("Add Element", el);
            unit.UndoAction = delegate(UndoUnit undoUnit)
            {
                UnitRemoveElement(el);
            };
            unit.RedoAction = delegate(UndoUnit undoUnit)
            {
                UnitAddElement(el, point);
            };
            UndoManager.AddUnit(unit);

            UnitAddElement(el, point);
        }

        /// <summary>
        /// AddElement
        /// </summary>
        /// <param name="el"></param>
        /// <param name="point"></param>
        void UnitAddElement(UIElement el, Point point)
        {
            UIElement newElement = AddNewElement(el, point);

            //선택
            sbView.Selection(SelectionType.Add, new UIElement[] { newElement });
        }

        /// <summary>
        /// RemoveElement
        /// </summary>
        /// <param name="el"></param>
        void UnitRemoveElement(UIElement el)
        {
            sbView.RemoveElement(el, false);
        }

        #endregion

        #region add template

        void AddUnitAddTempalte(IEnumerable<UIElement> elements, double offsetLeft, double offsetTop, Point offset)
        {
            UndoUnit unit = new UndoUnit("Add Template", elements);
            unit.UndoAction = delegate(UndoUnit undoUnit)
            {
                UnitRemoveElements(elements);
            };
            unit.RedoAction = delegate(UndoUnit undoUnit)
            {
                UnitAddElements(elements, 0, 0, new Point());
            };
            UndoManager.AddUnit(unit);

            UnitAddElements(elements, offsetLeft, offsetTop, offset);
        }

        /// <summary>
        /// Shifts each element's stored Left and Top by the offsets, and keeps that shift, then
        /// places it at the offset point plus the shifted values. The selection is replaced with
        /// the batch, and one change notice is raised. Because the shift is stored, redo calls can
        /// pass zero offsets. Example: paste with offset 16 and an origin point puts (100,50) at
        /// (116,66).
        /// </summary>
        void UnitAddElements(IEnumerable<UIElement> elements, double offsetLeft, double offsetTop, Point offset)
        {
            WaitHelper.Wait(true);

            // View events stay blocked while the batch is added, and are unblocked before the new
            // selection is applied.
            sbView.IsEventBlocked = true;

            IDsnProperty dsnProperty;
            foreach (UIElement el in elements)
            {
                dsnProperty = ((IDsnControl)el).DsnProperty;
                dsnProperty.Left += offsetLeft;
                dsnProperty.Top += offsetTop;

                AddNewElement(el, new Point(offset.X + dsnProperty.Left, offset.Y + dsnProperty.Top));
            }

            sbView.SelectionClear();
            sbView.IsEventBlocked = false;

            sbView.Selection(SelectionType.Add, elements);

            sbView.OnElementChanged();

            WaitHelper.Wait(false);
        }

        #endregion

        #region remove element

        /// <summary>
        /// Removes the whole batch in one call to the view.
        /// </summary>
        void UnitRemoveElements(IEnumerable<UIElement> elements)
        {
            sbView.RemoveElements(elements.ToArray(), false);
        }

        #endregion

        #region group element

        /// <summary>
        /// Moves the elements from the canvas into the group, which is placed at their smallest
        /// canvas Left and Top. Example: elements at (50,80) and (120,40) give a group at (50,40).
        /// The group is selected and kept hidden until FitSize has run at Render priority, so it
        /// first appears at its fitted size.
        /// </summary>
        IDsnPanel UnitGroup(IDsnPanel groupElement, UIElement[] elements)
        {
            double left = double.MaxValue;
            double top = double.MaxValue;

            foreach (UIElement el in elements)
            {
                if (Canvas.GetLeft(el) < left)
                    left = Canvas.GetLeft(el);

                if (Canvas.GetTop(el) < top)
                    top = Canvas.GetTop(el);

                sbView.RemoveElement(el, false);
                groupElement.AddElement(el);
            }

            AddNewElement(groupElement as UIElement, new Point(left, top));

            #region Layout Update

            sbView.Selection(SelectionType.Add, new UIElement[] { groupElement as UIElement });

            ((Control)groupElement).Visibility = Visibility.Hidden;

            AsyncFactory.DispatcherBeginInvoke((Control)groupElement, System.Windows.Threading.DispatcherPriority.Render, delegate()
            {
                groupElement.FitSize();

                ((Control)groupElement).Visibility = Visibility.Visible;
            });

            #endregion

            return groupElement;
        }

        /// <summary>
        /// Each child's top-left corner is translated into view coordinates before it leaves the
        /// group, so it is re-added where it appeared on screen. The empty group is then removed
        /// and the children are added to the selection.
        /// </summary>
        void UnitUnGroup(IDsnPanel groupElement)
        {
            UIElement[] elements = groupElement.GetAllElements().ToArray();

            Point point;
            foreach (UIElement el in elements)
            {
                point = el.TranslatePoint(new Point(0, 0), sbView);

                groupElement.RemoveElement(el, false);

                AddNewElement(el, point);
            }

            sbView.RemoveElement(groupElement as UIElement, false);

            sbView.Selection(SelectionType.Add, elements);
        }

        #endregion

        #region Utility

        /// <summary>
        /// Final cleanup for removed elements. Groups first remove all their children, then every
        /// element is disposed recursively.
        /// </summary>
        void ElementDisposeAction(UIElement[] elements)
        {
            foreach (UIElement element in elements)
            {
                if (element is GroupElement)
                {
                    (element as GroupElement).RemoveAll(true);
                }

                element.RecursiveDispose(); //이미지 등.
            }
        }

        #endregion

        #endregion

        #endregion

        #region Private Members

        private struct Variables
        {
            internal Boolean IsModify;
            internal String Tool;
            internal String ViewName;
        }

        #endregion

        /// <summary>
        /// The view's direct children, returned as a list.
        /// </summary>
        public IEnumerable ElementList { get { return (sbView.Children as System.Collections.IList).ToList(); } }

        /// <summary>
        /// One manager shared with the view through SetDesignerView. It is cleared by LoadView, by
        /// a successful non-temporary SaveView and by Dispose.
        /// </summary>
        public UndoManager UndoManager = new UndoManager(30);
        /// <summary>
        /// Null until the first copy, which enables paste. It holds the original elements, not
        /// clones.
        /// </summary>
        public IEnumerable<UIElement> CopyElements;
        /// <summary>
        /// Added to each pasted batch's position. ActCmdCopy resets it, and each paste advances it
        /// by 16.
        /// </summary>
        private int pastePositionOffset;
    }
}
