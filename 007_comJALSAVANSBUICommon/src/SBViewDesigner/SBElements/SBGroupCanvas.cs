/*
 * Wraps a GroupCanvas as a control that the view designer can place and edit as a panel. The
 * constructor creates the inner canvas and a portlet and passes both to an SB_GroupCanvas property
 * object, which becomes the data context. Every IDsnPanel member forwards to the inner canvas,
 * which holds the child elements, the selection, the design-mode flag and the undo manager.
 */
using System.Collections.Generic;
using System.Windows;

using com.JALSAVAN.WPF.AppCore.UndoRedo;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
	public class SBGroupCanvas : SBBaseControl, IDsnPanel
	{
		/// <summary>
		/// Uses an "as" cast, so this is null if DsnProperty ever holds a different type.
		/// </summary>
		public SB_GroupCanvas DsnPropertyEx
		{
			get { return DsnProperty as SB_GroupCanvas; }
		}

		private GroupCanvas cGroupCanvas { get; set; }

		private SBPortlet cSBPortlet;

		public SBGroupCanvas()
		{
			this.cGroupCanvas = new GroupCanvas();
			// Base properties are copied onto the canvas before the property object exists; they
			// are bound only after DataContext is set at the end.
			base.BasePropertyClone(this.cGroupCanvas);
			this.cSBPortlet = new SBPortlet();
			base.DsnProperty = new SB_GroupCanvas(this, this.cGroupCanvas, this.cSBPortlet);
			this.DataContext = base.DsnProperty;
			base.BasePropertyBinding(this.cGroupCanvas);
		}

		public override void Dispose()
		{
			// Passing true removes and disposes the canvas children before the base control is
			// disposed.
			cGroupCanvas.RemoveAll(true);
			base.Dispose();
		}

		#region IDsnPanel Members

		public bool IsDesignMode
		{
			get { return this.cGroupCanvas.IsDesignMode; }
			set { this.cGroupCanvas.IsDesignMode = value; }
		}
		public void AddElement(UIElement el)
		{
			this.cGroupCanvas.AddElement(el);
		}
		public void RemoveElement(UIElement el, bool bDispose)
		{
			this.cGroupCanvas.RemoveElement(el, bDispose);
		}
		public IEnumerable<UIElement> GetAllElements()
		{
			return this.cGroupCanvas.GetAllElements();
		}
		public void SelectionClear()
		{
			this.cGroupCanvas.SelectionClear();
		}
		public FrameworkElement GetDsnContainer()
		{
			return this.cGroupCanvas;
		}
		public void SelectionPoint(Point point)
		{
			this.cGroupCanvas.SelectionPoint(point);
		}
		public IEnumerable<UIElement> GetSelectionElements()
		{
			return this.cGroupCanvas.GetSelectionElements();
		}

		#endregion

		#region IDsnPanel Members


		/// <summary>
		/// The public GetDsnContainer returns the canvas itself, but a call through the IDsnPanel
		/// interface gets whatever container the canvas reports.
		/// </summary>
		com.JALSAVAN.WPF.Controls.UIDesigner.IDsnPanel com.JALSAVAN.WPF.Controls.UIDesigner.IDsnPanel.GetDsnContainer()
		{
			return cGroupCanvas.GetDsnContainer();
		}

		public void FitSize()
		{
			cGroupCanvas.FitSize();
		}
		#endregion
		#region IDsnPanel Members

		public void SetUndoManager(com.JALSAVAN.WPF.AppCore.UndoRedo.UndoManager undoManager)
		{
			cGroupCanvas.SetUndoManager(undoManager);
		}

		#endregion
	}
}
