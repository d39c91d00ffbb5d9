/*
 * Builds the design surface as a Grid holding two layers: the element canvas underneath and a
 * MotionCanvas on top. The MotionCanvas turns mouse input into point, rectangle and line events,
 * and the handlers here route those events according to Mode. Elements are registered both on the
 * canvas and with the SelectionManager, which returns each element's DsnElement and adorner. The
 * layout and z-order commands read and write the IDsnProperty values of the selected IDsnControl
 * elements. Each command snapshots those values before and after the change to build an undo unit.
 * IsEventBlocked is the one shared switch that silences ElementChanged and SelectionChanged during
 * batch work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.UndoRedo;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// Design surface: a DesignCanvasEditor that holds the elements, with a MotionCanvas over it for
    /// the rubber band, the rectangle and line drawing tools and point clicks. Selection, moving and
    /// resizing go through a SelectionManager; alignment, size, spacing and z-order commands act on
    /// the selection and are recorded as undo units once an undo manager is set.
    /// </summary>
    public class UIDesigner : Grid, IDisposable
    {
        #region Event
        /// <summary>
        /// Panning is the only mode that leaves the current cursor untouched.
        /// </summary>
        public enum emMode { View, Design, Panning, RectDrawing, LineDrawing }

        public delegate void DesignAreaDropHandler(Point point, object data);
        public delegate void DesignModeChangedHandler(emMode mode);
        public delegate void ElementChangedHandler(UIDesigner sender);
        public delegate void SelectionChangedHandler(IEnumerable<UIElement> elements);
        public delegate void ToolRectDrawComplateHandler(MotionCanvas.RectDrawComplateEventArgs e);
        public delegate void ToolLineDrawComplateHandler(MotionCanvas.LineDrawComplateEventArgs e);

        /// <summary>
        /// Something dragged from outside was dropped on the canvas; point is in canvas coordinates.
        /// </summary>
        public event DesignAreaDropHandler DesignAreaDrop;
        public event DesignModeChangedHandler DesignModeChanged;
        /// <summary>
        /// Elements were added, removed or reordered.
        /// </summary>
        public event ElementChangedHandler ElementChanged;
        public event SelectionChangedHandler SelectionChanged;
        public event ToolRectDrawComplateHandler ToolRectDrawComplate;
        public event ToolLineDrawComplateHandler ToolLineDrawComplate;
        #endregion

        #region Variables
        /// <summary>
        /// Longest side, in device-independent units, of the image that GetThumbnailImage returns.
        /// </summary>
        private const double _THUMBNAIL_SIZE = 200d;
        private DesignCanvasEditor designCanvas;
        private MotionCanvas motionCanvas;
        private SelectionManager selectionManager;
        private UndoManager undoManager;
        private emMode _Mode = emMode.Design;
        #endregion

        public UIDesigner()
        {
            Focusable = true;
            AllowDrop = true;
            ClipToBounds = true;

            // The MotionCanvas is added after the design canvas, so with equal z-index it renders
            // above the design canvas and gets the mouse first.
            designCanvas = new DesignCanvasEditor();
            Children.Add(designCanvas);
            // The motion canvas listens to this grid's mouse events, so it sees clicks on the
            // elements as well as on the empty canvas.
            motionCanvas = MotionCanvas.GetInstance(this);
            Children.Add(motionCanvas);

            selectionManager = new SelectionManager(designCanvas);
            selectionManager.SelectionChanged += selectionManager_SelectionChanged;

            motionCanvas.RectDrawComplate += motionCanvas_RectDrawComplate;
            motionCanvas.LineDrawComplate += motionCanvas_LineDrawComplate;
            motionCanvas.SelectPoint += motionCanvas_SelectPoint;
            Drop += UIDesigner_Drop;
            // Taking focus on every left press requires Focusable to be true, which is set above.
            PreviewMouseLeftButtonDown += (s, e) => Focus();

            // Because _Mode already starts as Design, this call only configures the motion canvas
            // and the cursor. No DesignModeChanged is raised during construction.
            Mode = emMode.Design;
        }

        #region Property
        /// <summary>
        /// While true, adding, removing and selecting raise no ElementChanged or SelectionChanged;
        /// the caller raises them itself afterwards (OnElementChanged, Selection).
        /// </summary>
        public bool IsEventBlocked { get; set; }

        /// <summary>
        /// Design selects with a click or a rubber band; the drawing modes report the drawn
        /// rectangle or line; View and Panning leave the mouse to the host.
        /// </summary>
        public emMode Mode
        {
            get { return _Mode; }
            set
            {
                // The comparison is made before _Mode is overwritten. The motion canvas and cursor
                // are reapplied even when the mode has not changed.
                bool changed = _Mode != value;
                _Mode = value;
                // Design and RectDrawing both use the rectangle tool;
                // motionCanvas_RectDrawComplate tells them apart by Mode.
                if (value == emMode.Design || value == emMode.RectDrawing)
                    motionCanvas.Mode = MotionCanvas.emMode.Rect;
                else if (value == emMode.LineDrawing)
                    motionCanvas.Mode = MotionCanvas.emMode.Line;
                else
                    motionCanvas.Mode = MotionCanvas.emMode.None;
                if (value != emMode.Panning)
                    Cursor = value == emMode.Design || value == emMode.View ? null : Cursors.Cross;
                if (changed && DesignModeChanged != null)
                    DesignModeChanged(value);
            }
        }
        #endregion

        #region Public Method
        public DesignCanvas GetDesignCanvas()
        {
            return designCanvas;
        }

        /// <summary>
        /// The designer and its SelectionManager are given the same manager, so layout commands and
        /// selection-driven moves share one undo history.
        /// </summary>
        public void SetUndoManager(UndoManager undoManager)
        {
            this.undoManager = undoManager;
            selectionManager.SetUndoManager(undoManager);
        }

        public void AddElement(UIElement el, Point point)
        {
            // The element is placed on the canvas before it is registered, and its adorner is then
            // attached to the canvas's adorner layer.
            designCanvas.AddElement(el, point);
            DsnElement dsnElement = selectionManager.AddElement(el);
            dsnElement.adorner.SetAdornerLayer(designCanvas);
            RaiseElementChanged();
        }

        /// <summary>
        /// bDispose also disposes the element; otherwise it can be added again later (undo).
        /// </summary>
        public void RemoveElement(UIElement el, bool bDispose)
        {
            selectionManager.RemoveElement(el);
            designCanvas.RemoveElement(el);
            // Only IDsnControl elements are disposed. Other elements are just detached, whatever
            // bDispose says.
            if (bDispose && el is IDsnControl)
                DisposeHelper.RecursiveDispose(el);
            RaiseElementChanged();
        }

        public void RemoveElements(IEnumerable<UIElement> elements, bool bDispose)
        {
            // The caller's blocking flag is saved and restored, so a call made while the caller
            // already blocks events still stays silent. Otherwise exactly one ElementChanged is
            // raised at the end instead of one per element.
            bool isEventBlocked = IsEventBlocked;
            IsEventBlocked = true;
            // The sequence is copied first so that it is read once, before any removal takes
            // place.
            foreach (UIElement el in elements.ToArray())
                RemoveElement(el, bDispose);
            IsEventBlocked = isEventBlocked;
            RaiseElementChanged();
        }

        /// <summary>
        /// bOrderByZIndex returns the elements from back to front; otherwise in the order added.
        /// </summary>
        public IEnumerable<UIElement> GetAllElements(bool bOrderByZIndex)
        {
            // OrderBy is stable, so elements with equal z-index keep their order of addition.
            IEnumerable<UIElement> elements = selectionManager.GetAllElements().ToArray();
            return bOrderByZIndex ? elements.OrderBy(p => GetZIndex(p)).ToArray() : elements;
        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return selectionManager.GetSelectionElements().ToArray();
        }

        public IEnumerable<UIElement> GetSelectionElements(bool bOrderByZIndex)
        {
            IEnumerable<UIElement> elements = GetSelectionElements();
            return bOrderByZIndex ? elements.OrderBy(p => GetZIndex(p)).ToArray() : elements;
        }

        public void Selection(SelectionType selectionType, IEnumerable<UIElement> elements)
        {
            // Elements not registered with the selection manager are dropped before selecting.
            selectionManager.Selection(selectionType, elements.Where(p => selectionManager.ContainElement(p)).ToArray());
        }

        public void SelectionClear()
        {
            selectionManager.SelectionClear();
        }

        public void OnElementChanged()
        {
            if (ElementChanged != null)
                ElementChanged(this);
        }

        /// <summary>
        /// The canvas as it is drawn now, at most 200 units on its longer side.
        /// </summary>
        public ImageSource GetThumbnailImage()
        {
            ImageSource image = UIHelper.RenderToImageSource(designCanvas);
            // A null or empty image is returned unchanged, which also avoids dividing by zero
            // below.
            if (image == null || image.Width <= 0 || image.Height <= 0) return image;
            // Example: 800×400 gives a scale of 0.25 and a 200×100 result. A 150×100 image keeps
            // scale 1 and its size. Math.Max keeps each side at least 1, so 1000×2 becomes 200×1.
            double scale = Math.Min(1d, _THUMBNAIL_SIZE / Math.Max(image.Width, image.Height));
            return ConvertHelper.GetThumbnailImage(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
        }
        public virtual void Dispose()
        {
            // Selection is cleared first, then the canvas children are removed and the manager is
            // reset. The elements themselves are not disposed here.
            SelectionClear();
            designCanvas.Children.Clear();
            selectionManager.Initialize();
        }
        #endregion

        #region Align / Size / Spacing
        /// <summary>
        /// The reference element is the first one selected; the others are aligned to it.
        /// </summary>
        public void ActCmdAlignLeft() { ActAlign("Align Left", (r, p) => p.Left = r.Left); }
        /// <summary>
        /// Centring example: a reference with Left 100 and Width 200 and an element of Width 50
        /// gives Left = 100 + (200 − 50) / 2 = 175.
        /// </summary>
        public void ActCmdAlignCenter() { ActAlign("Align Center", (r, p) => p.Left = r.Left + (r.Width - p.Width) / 2d); }
        public void ActCmdAlignRight() { ActAlign("Align Right", (r, p) => p.Left = r.Left + r.Width - p.Width); }
        public void ActCmdAlignTop() { ActAlign("Align Top", (r, p) => p.Top = r.Top); }
        public void ActCmdAlignMiddle() { ActAlign("Align Middle", (r, p) => p.Top = r.Top + (r.Height - p.Height) / 2d); }
        public void ActCmdAlignBottom() { ActAlign("Align Bottom", (r, p) => p.Top = r.Top + r.Height - p.Height); }
        /// <summary>
        /// The size commands copy only one dimension and leave positions unchanged.
        /// </summary>
        public void ActCmdSizeWidth() { ActAlign("Same Width", (r, p) => p.Width = r.Width); }
        public void ActCmdSizeHeight() { ActAlign("Same Height", (r, p) => p.Height = r.Height); }

        /// <summary>
        /// Keeps the outermost elements in place and spreads the others so the gaps between them
        /// are equal.
        /// </summary>
        public void ActCmdSpacingHorizontal()
        {
            // The gap is the free space between the first left edge and the last right edge,
            // divided by the number of gaps. Example: Lefts 0, 30, 100 with widths 10, 20, 10 give
            // (110 − 40) / 2 = 35. The middle element moves to 45, and its right edge at 65 is
            // then 35 short of 100.
            IDsnProperty[] properties = GetSelectionProperties().OrderBy(p => p.Left).ToArray();
            // With two or fewer elements there is no inner element to move.
            if (properties.Length < 3) return;
            double gap = (properties.Last().Left + properties.Last().Width - properties[0].Left - properties.Sum(p => p.Width)) / (properties.Length - 1);
            RecordChange("Spacing Horizontal", properties, () =>
            {
                // Only inner elements move, each placed from its already-placed left neighbour.
                for (int i = 1; i < properties.Length - 1; ++i)
                    properties[i].Left = properties[i - 1].Left + properties[i - 1].Width + gap;
            });
        }

        public void ActCmdSpacingVertical()
        {
            // Same as the horizontal case, using Top and Height.
            IDsnProperty[] properties = GetSelectionProperties().OrderBy(p => p.Top).ToArray();
            if (properties.Length < 3) return;
            double gap = (properties.Last().Top + properties.Last().Height - properties[0].Top - properties.Sum(p => p.Height)) / (properties.Length - 1);
            RecordChange("Spacing Vertical", properties, () =>
            {
                for (int i = 1; i < properties.Length - 1; ++i)
                    properties[i].Top = properties[i - 1].Top + properties[i - 1].Height + gap;
            });
        }

        private void ActAlign(string name, Action<IDsnProperty, IDsnProperty> action)
        {
            // An element the selection manager reports as reference takes priority. Otherwise the
            // first selected element is used.
            UIElement reference = selectionManager.GetReferenceElement() ?? GetSelectionElements().FirstOrDefault();
            // Nothing happens when nothing is selected or the reference is not an IDsnControl.
            if (!(reference is IDsnControl)) return;
            IDsnProperty referenceProperty = ((IDsnControl)reference).DsnProperty;
            // The reference is excluded, so it never moves and always serves as the fixed target.
            IDsnProperty[] properties = GetSelectionProperties().Where(p => p != referenceProperty).ToArray();
            if (properties.Length < 1) return;
            RecordChange(name, properties, () =>
            {
                foreach (IDsnProperty property in properties)
                    action(referenceProperty, property);
            });
        }

        private IEnumerable<IDsnProperty> GetSelectionProperties()
        {
            // Selected elements that are not IDsnControl are ignored by every layout command.
            return GetSelectionElements().OfType<IDsnControl>().Select(p => p.DsnProperty).ToArray();
        }

        /// <summary>
        /// Runs the change and keeps the position, size and z-index of each property before and
        /// after it in one undo unit.
        /// </summary>
        private void RecordChange(string name, IEnumerable<IDsnProperty> properties, Action change)
        {
            IDsnProperty[] list = properties.ToArray();
            // Each row holds Left, Top, Width, Height and ZIndex. ZIndex is kept as a double and
            // cast back to int in apply.
            double[][] before = list.Select(p => new double[] { p.Left, p.Top, p.Width, p.Height, p.ZIndex }).ToArray();
            // The change is applied even when no undo manager is set; only the recording is
            // skipped.
            change();
            double[][] after = list.Select(p => new double[] { p.Left, p.Top, p.Width, p.Height, p.ZIndex }).ToArray();
            if (undoManager == null) return;

            // Rows line up with list by position, so before and after always refer to the same
            // property objects.
            Action<double[][]> apply = values =>
            {
                for (int i = 0; i < list.Length; ++i)
                {
                    list[i].Left = values[i][0];
                    list[i].Top = values[i][1];
                    list[i].Width = values[i][2];
                    list[i].Height = values[i][3];
                    list[i].ZIndex = (int)values[i][4];
                }
            };
            UndoUnit undoUnit = new UndoUnit(name);
            undoUnit.UndoAction = u => apply(before);
            undoUnit.RedoAction = u => apply(after);
            undoManager.AddUnit(undoUnit);
        }
        #endregion

        #region Z-Order
        /// <summary>
        /// MoveSelection subtracts the selection count from list.Count, so the selected elements
        /// end up as the last, topmost entries.
        /// </summary>
        public void ActCmdFront() { ActZOrder("Bring to Front", list => MoveSelection(list, list.Count)); }
        public void ActCmdBack() { ActZOrder("Send to Back", list => MoveSelection(list, 0)); }

        public void ActCmdForward()
        {
            ActZOrder("Bring Forward", list =>
            {
                // Walks from the top down, so an element just swapped upward is not met again.
                // Example: with A and B selected in A,B,C, the walk gives A,C,B and then C,A,B, so
                // each selected element rises exactly one place.
                for (int i = list.Count - 2; i >= 0; --i)
                    if (IsSelected(list[i]) && !IsSelected(list[i + 1])) Swap(list, i, i + 1);
            });
        }

        public void ActCmdBackward()
        {
            ActZOrder("Send Backward", list =>
            {
                // The bottom-up mirror of Bring Forward: each selected element sinks one place
                // past an unselected neighbour.
                for (int i = 1; i < list.Count; ++i)
                    if (IsSelected(list[i]) && !IsSelected(list[i - 1])) Swap(list, i, i - 1);
            });
        }

        /// <summary>
        /// Puts element at the z-order place of toElement (as when dragged in the element list).
        /// </summary>
        public void ActChangedZIndex(UIElement element, UIElement toElement)
        {
            ActZOrder("Change Z-Index", list =>
            {
                // The index is taken before removal. Example: in A,B,C,D, moving A to C gives
                // B,C,A,D, and moving D to B gives A,D,B,C.
                int index = list.IndexOf(toElement);
                // If either element is missing the order stays as it is, but ActZOrder still
                // renumbers and records the result.
                if (index < 0 || !list.Remove(element)) return;
                list.Insert(index, element);
            });
        }

        private bool IsSelected(UIElement el)
        {
            return GetSelectionElements().Contains(el);
        }

        private static void Swap(List<UIElement> list, int i, int j)
        {
            UIElement tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }

        private void MoveSelection(List<UIElement> list, int index)
        {
            // The selected elements keep their relative order when moved as a block.
            List<UIElement> selection = list.Where(p => IsSelected(p)).ToList();
            // Example: 5 elements with 2 selected and index 5 become index 3, which is the end of
            // the 3 that remain after removal.
            if (index > 0) index -= selection.Count;
            list.RemoveAll(p => selection.Contains(p));
            list.InsertRange(index, selection);
        }

        /// <summary>
        /// Reorders the elements from back to front and numbers their z-index 0, 1, 2...
        /// </summary>
        private void ActZOrder(string name, Action<List<UIElement>> reorder)
        {
            List<UIElement> list = GetAllElements(true).ToList();
            reorder(list);
            // Only IDsnControl properties go into the undo unit. Plain elements are renumbered
            // through Panel.ZIndex without being recorded.
            IDsnProperty[] properties = list.OfType<IDsnControl>().Select(p => p.DsnProperty).ToArray();
            RecordChange(name, properties, () =>
            {
                // Renumbering happens inside the change so the after snapshot captures it.
                // Z-indexes become 0..n−1 with no gaps.
                for (int i = 0; i < list.Count; ++i)
                    SetZIndex(list[i], i);
            });
            RaiseElementChanged();
        }

        private static int GetZIndex(UIElement el)
        {
            // IDsnControl elements keep their z-index in DsnProperty; other elements use the
            // attached Panel.ZIndex.
            return el is IDsnControl ? ((IDsnControl)el).DsnProperty.ZIndex : Panel.GetZIndex(el);
        }

        private static void SetZIndex(UIElement el, int zIndex)
        {
            if (el is IDsnControl)
                ((IDsnControl)el).DsnProperty.ZIndex = zIndex;
            else
                Panel.SetZIndex(el, zIndex);
        }
        #endregion

        #region Private Method
        private void RaiseElementChanged()
        {
            if (!IsEventBlocked) OnElementChanged();
        }

        private void selectionManager_SelectionChanged(IEnumerable<UIElement> elements)
        {
            if (!IsEventBlocked && SelectionChanged != null)
                SelectionChanged(elements);
        }

        private void motionCanvas_SelectPoint(Point point)
        {
            // Point clicks select only in Design mode.
            if (Mode != emMode.Design) return;
            // The element drawn on top wins.
            UIElement el = designCanvas.GetElementsByPoint(point).Where(p => selectionManager.ContainElement(p)).OrderBy(p => GetZIndex(p)).LastOrDefault();
            // A click on empty space clears the selection. A hit adds the topmost registered
            // element to the current selection rather than replacing it.
            if (el == null)
                SelectionClear();
            else
                selectionManager.Selection(SelectionType.Add, new UIElement[] { el });
        }

        private void motionCanvas_RectDrawComplate(object sender, MotionCanvas.RectDrawComplateEventArgs e)
        {
            if (Mode == emMode.Design)
            {
                // The rubber band rectangle is built from the canvas point and the drawn size.
                Rect rect = new Rect(e.CanvasPoint, e.RectSize);
                // All registered elements the rectangle finds are added to the current selection.
                selectionManager.Selection(SelectionType.Add, designCanvas.GetElementsByRect(rect).Where(p => selectionManager.ContainElement(p)).ToArray());
            }
            else if (Mode == emMode.RectDrawing && ToolRectDrawComplate != null)
            {
                ToolRectDrawComplate(e);
            }
        }

        private void motionCanvas_LineDrawComplate(object sender, MotionCanvas.LineDrawComplateEventArgs e)
        {
            // The line is forwarded whatever the Mode, because only LineDrawing puts the motion
            // canvas into line mode.
            if (ToolLineDrawComplate != null)
                ToolLineDrawComplate(e);
        }

        private void UIDesigner_Drop(object sender, DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            // The drop is ignored when nobody listens or the data carries no format. Only the data
            // of the first format is passed on.
            if (DesignAreaDrop == null || formats.Length < 1) return;
            DesignAreaDrop(e.GetPosition(designCanvas), e.Data.GetData(formats[0]));
        }
        #endregion
    }
}
