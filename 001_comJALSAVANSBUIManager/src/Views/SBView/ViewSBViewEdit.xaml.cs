/*
 * Drives a WPF editing tab for a view design: a designer surface (sbDesignerView) surrounded by a
 * component tree, an element list, a template tree, a property grid, zoom and hand panning.
 * Toolbar, File menu and context menu commands raise events on two command models, and the
 * handlers here forward each one to a ModelSBViewEdit instance or straight to the designer.
 * LoadView must run before most handlers, because it creates the ModelSBViewEdit they dereference,
 * binds it to the designer and keeps the tab's header and changed mark in step with it. Selection
 * travels both ways between designer and element list, and the designer's IsEventBlocked flag
 * stops each side from echoing the other's change back. Property grid edits become undo units, and
 * Dispose unhooks the template observer and grid events before disposing grid, designer and model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Config;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Models;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.WPF.AppCore.UndoRedo;
using com.JALSAVAN.WPF.Controls.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Data;
using com.JALSAVAN.WPF.AppCore.Interface;



namespace com.JALSAVAN.SB.UI.Manager.Views.SBView
{
	/// <summary>
	/// ViewSBViewEdit.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ViewSBViewEdit : com.JALSAVAN.WPF.AppCore.Controls.View
	{
		#region Model : ThisModel

		/// <summary>
		/// Command source for the toolbar (MenuItems) and the File menu (FileMenuItems). Every
		/// CommandBase is built with this model as owner, and the view answers their execution and
		/// can-execute queries through the ExecuteCommand and CanExecuteCommand handlers attached
		/// in InitThis.
		/// </summary>
		public class ThisModel : ModelBase, IFMenuCommand
		{
			#region IFMenuCommand 멤버

			/// <summary>
			/// 하단 메뉴
			/// </summary>
			public FMenuItems MenuItems { get; set; }

			/// <summary>
			/// File 메뉴
			/// </summary>
			public FMenuItems FileMenuItems { get; set; }
			#endregion

			#region Commands

			/// <summary>
			/// Copy and paste are added to neither menu built below; they reach the user only
			/// through the designer's context menu, which is built when the view has loaded.
			/// </summary>
			public CommandBase cmdCopy { get; set; }
			public CommandBase cmdPaste { get; set; }

			public CommandBase cmdNew { get; set; }
			public CommandBase cmdSave { get; set; }
			public CommandBase cmdSaveAs { get; set; }
			public CommandBase cmdShared { get; set; }
			public CommandBase cmdPreview { get; set; }
			public CommandBase cmdClose { get; set; }

			public CommandBase cmdUndo { get; set; }
			public CommandBase cmdRedo { get; set; }
			public CommandBase cmdFront { get; set; }
			public CommandBase cmdBack { get; set; }
			public CommandBase cmdAlignLeft { get; set; }
			public CommandBase cmdAlignRight { get; set; }
			public CommandBase cmdAlignMiddle { get; set; }
			public CommandBase cmdAlignTop { get; set; }
			public CommandBase cmdAlignBottom { get; set; }
			public CommandBase cmdAlignCenter { get; set; }
			public CommandBase cmdSizeWidth { get; set; }
			public CommandBase cmdSizeHeight { get; set; }
			public CommandBase cmdSpacingHorizontal { get; set; }
			public CommandBase cmdSpacingVertical { get; set; }
			#endregion

			public ThisModel()
			{
				cmdCopy = new CommandBase(this, "cmdCopy");
				cmdPaste = new CommandBase(this, "cmdPaste");

				cmdNew = new CommandBase(this, "cmdNew");
				cmdSave = new CommandBase(this, "cmdSave");
				cmdSaveAs = new CommandBase(this, "cmdSaveAs");
				cmdShared = new CommandBase(this, "cmdShared");
				cmdPreview = new CommandBase(this, "cmdPreview");
				cmdClose = new CommandBase(this, "cmdClose");

				cmdUndo = new CommandBase(this, "cmdUndo");
				cmdRedo = new CommandBase(this, "cmdRedo");
				cmdFront = new CommandBase(this, "cmdFront");
				cmdBack = new CommandBase(this, "cmdBack");
				cmdAlignLeft = new CommandBase(this, "cmdAlignLeft");
				cmdAlignRight = new CommandBase(this, "cmdAlignRight");
				cmdAlignCenter = new CommandBase(this, "cmdAlignCenter");
				cmdAlignTop = new CommandBase(this, "cmdAlignTop");
				cmdAlignBottom = new CommandBase(this, "cmdAlignBottom");
				cmdAlignMiddle = new CommandBase(this, "cmdAlignMiddle");
				cmdSizeWidth = new CommandBase(this, "cmdSizeWidth");
				cmdSizeHeight = new CommandBase(this, "cmdSizeHeight");
				cmdSpacingHorizontal = new CommandBase(this, "cmdSpacingHorizontal");
				cmdSpacingVertical = new CommandBase(this, "cmdSpacingVertical");

				// Toolbar order is file actions first, then a separator, then undo/redo, z-order,
				// alignment, sizing and spacing. Labels and commands are paired here, not matched
				// by name: the Center tooltip runs cmdAlignMiddle and the Middle tooltip runs
				// cmdAlignCenter.
				MenuItems = new FMenuItems();
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_New, cmdNew, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_new.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Save, cmdSave, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_save.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_SaveAs, cmdSaveAs, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_saveas.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Share, cmdShared, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_sharing.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Preview, cmdPreview, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_preview.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Close, cmdClose, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_close.png"), true);
				MenuItems.AddSeparator();
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Undo, cmdUndo, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_undo.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Redo, cmdRedo, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_redo.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Front, cmdFront, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_bringtofront.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Back, cmdBack, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_sendtoback.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Left, cmdAlignLeft, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_alignleft.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Center, cmdAlignMiddle, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_alignmiddle.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Right, cmdAlignRight, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_alignright.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Top, cmdAlignTop, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_aligntop.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Middle, cmdAlignCenter, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_aligncenter.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_Bottom, cmdAlignBottom, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_alignbottom.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_SizeWidth, cmdSizeWidth, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_hresize.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_SizeHeight, cmdSizeHeight, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_vresize.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_SpacingHorizontal, cmdSpacingHorizontal, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_spacingHorizontal.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_Viewedit_Toolbar_Tooltip_SpacingVertical, cmdSpacingVertical, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element_spacingVertical.png"), true);


				// File menu entries use the same command objects as the toolbar, so execution and
				// enabling match in both places. Open uses the main window's cmdView and is
				// handled outside this view, and Print is bound to cmdPreview. InitThis registers
				// these entries as Ctrl shortcuts, and the designer context menu reuses them
				// through GetMenuItem.
				FileMenuItems = new FMenuItems();
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_New, cmdNew, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_new.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_Open, AppInfo.ViewModelMain.modelMainMenu.cmdView, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_open_view.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_Save, cmdSave, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_save.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_SaveAs, cmdSaveAs, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_saveas.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_Share, cmdShared, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_sharing.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_Preview, cmdPreview, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_preview.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_Print, cmdPreview, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_print.png"), true);
				FileMenuItems.AddMenuItem(Lang.Manager_MainMenu_File_Close, cmdClose, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_close.png"), true);



			}


		}
		#endregion

		#region Model : ThisCommandOfElementList

		/// <summary>
		/// Context menu commands for element list rows. Move up and move down go to the designer's
		/// forward/backward z-order calls, and delete goes to ModelSBViewEdit.ActCmdRemoveElement,
		/// as dispatched in menuCommandOfElementList_ExecuteCommand.
		/// </summary>
		public class ThisCommandOfElementList : ModelBase, IFMenuCommand
		{
			#region IFMenuCommand 멤버
			public FMenuItems MenuItems { get; set; }
			#endregion

			#region Commands
			public CommandBase cmdForward { get; set; }
			public CommandBase cmdBackward { get; set; }
			public CommandBase cmdRemove { get; set; }
			#endregion

			public ThisCommandOfElementList()
			{
				cmdForward = new CommandBase(this, "cmdForward");
				cmdBackward = new CommandBase(this, "cmdBackward");
				cmdRemove = new CommandBase(this, "cmdRemove");

				MenuItems = new FMenuItems();
				MenuItems.AddMenuItem(Lang.Common_CtxMenu_MoveUp, cmdForward, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_up.png"), true);
				MenuItems.AddMenuItem(Lang.Common_CtxMenu_MoveDown, cmdBackward, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_down.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_MainMenu_Edit_Delete, cmdRemove, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_delete.png"), true);
			}

		}
		#endregion

		#region Class SBElementList
		/// <summary>
		/// Display list of the designer's elements for the element list box. ElementListFill
		/// discards it and rebuilds it from the designer on every call.
		/// </summary>
		public class SBElementList
		{
			/// <summary>
			/// One list row per designer element. Value holds the element itself, which selection
			/// sync and drag and drop match against, and Display shows "property name - element
			/// name".
			/// </summary>
			public class SBElementItem : IpWithImage
			{
				public SBElementItem(System.Windows.DependencyObject depObj)
				{
					// Every element passed in must implement IDsnControl. The direct cast throws
					// if it does not, and a DsnProperty that is not an SBControlProperty gives
					// null, which fails on the subscription below.
					SBControlProperty sbprop = ((IDsnControl)depObj).DsnProperty as SBControlProperty;
					sbprop.PropertyChanged += new PropertyChangedEventHandler(p_PropertyChanged);
					this.Display = string.Format("{0} - {1}", sbprop.GetPropertyName(), sbprop.Name);
					this.Value = depObj;
					this.ImageSource = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/element.png");
				}

				/// <summary>
				/// Only "Name" changes rebuild the text. If GetPropertyName() gives X and Name goes
				/// from btnOk to btnCancel, Display changes from "X - btnOk" to "X - btnCancel".
				/// Other property changes leave Display alone.
				/// </summary>
				void p_PropertyChanged(object sender, PropertyChangedEventArgs e)
				{
					if (e.PropertyName.Equals("Name"))
					{
						SBControlProperty sbprop = sender as SBControlProperty;
						this.Display = string.Format("{0} - {1}", sbprop.GetPropertyName(), sbprop.Name);
					}
				}
			}
			#region Property : Elements (List<SBElementItem>)
			/// <summary>
			/// List<SBElementItem>을 가져옵니다.
			/// </summary>
			public List<SBElementItem> Elements { get; set; }
			#endregion

			public SBElementList()
			{
				Elements = new List<SBElementItem>();
			}

			/// <summary>
			/// The list is cleared first so repeated calls do not duplicate rows. One SBElementItem
			/// is made per element that GetAllElements(false) returns, in the order it returns
			/// them.
			/// </summary>
			public void ElementListFill(com.JALSAVAN.WPF.Controls.UIDesigner.UIDesigner designer)
			{
				Elements.Clear();
				foreach (UIElement el in designer.GetAllElements(false))
				{
					Elements.Add(new SBElementItem(el));
				}
			}
		}
		#endregion

		#region Field

		/// <summary>
		/// Holds the tool that was active when Space switched to Hand, so that releasing Space can
		/// restore it.
		/// </summary>
		string preTool;
		bool _IsSpaceKey = false;
		#endregion

		#region Property : IsSpaceKey

		/// <summary>
		/// Space acts as a temporary Hand tool. Trace: with tool "Arrow", Space down saves "Arrow"
		/// and sets "Hand". An auto-repeated KeyDown finds Hand already set and saves nothing.
		/// Space up sets the tool back to "Arrow". If Hand was already chosen when Space went down,
		/// preTool is not updated, and release restores whatever it last held, which is null before
		/// the first switch. The setter reads modelSBViewEdit, so LoadView must have run.
		/// </summary>
		public bool IsSpaceKey
		{
			get { return _IsSpaceKey; }
			set
			{
				_IsSpaceKey = value;

				if (value && !"Hand".Equals(modelSBViewEdit.Tool))
				{

					preTool = modelSBViewEdit.Tool;
					modelSBViewEdit.Tool = "Hand";
				}
				else if (!value)
				{
					modelSBViewEdit.Tool = preTool;
				}
			}
		}

		#endregion

		public ViewSBViewEdit()
			: base()
		{
			// InitializeComponent must come first because InitThis attaches handlers to controls
			// that the XAML creates.
			InitializeComponent();
			InitThis();
		}

		#region Method : Dispose

		/// <summary>
		/// CloseView runs first, disposing the current ModelSBViewEdit and closing the designer
		/// view before the controls it works with are torn down. The event handlers are then
		/// removed before the grid is disposed and dropped.
		/// </summary>
		public override void Dispose()
		{
			CloseView();

			// The observer is reached through the SBDataContext type rather than through this
			// instance, so the TemplateChanged subscription from InitThis would keep this view
			// reachable if it were left attached.
			SBDataContext.sbDataContextObserver.TemplateChanged -= sbDataContextObserver_TemplateChanged;
			this.cPropertyGrid.SelectedObjectsChanged -= cPropertyGrid_SelectedObjectsChanged;
			this.cPropertyGrid.ShowViewDialogEditor -= cPropertyGrid_ShowViewDialogEditor;
			// Both selection properties are cleared so the grid no longer refers to any designer
			// property object when it is recursively disposed.
			this.cPropertyGrid.SelectedObject = null;
			this.cPropertyGrid.SelectedObjects = null;
			DisposeHelper.RecursiveDispose(cPropertyGrid);
			cPropertyGrid = null;
			this.sbDesignerView.Dispose();


			if (modelSBViewEdit != null)
			{
				modelSBViewEdit.Dispose();
				modelSBViewEdit = null;
			}

			base.Dispose();
		}
		#endregion

		#region Method : CheckClose

		/// <summary>
		/// Returns true when the view may close. On Yes the close goes ahead only if the save
		/// works; a failed save keeps the view open with its edits.
		/// </summary>
		public override bool CheckClose()
		{
			// An unmodified view closes without asking.
			if (!modelSBViewEdit.IsModify)
			{
				return true;
			}

			// Yes saves, and the tab closes only when ActCmdSave returns true. No closes the tab
			// and drops the edits. Cancel, or any other result, returns false and keeps the tab
			// open.
			MessageBoxResult msgRtn = WindowsHelper.MsgBox(Lang.Common_Popup_CloseView_Msg, Lang.Common_Popup_CloseView_Desc, MessageBoxButton.YesNoCancel);

			if (msgRtn == MessageBoxResult.Yes)
			{
				return ActCmdSave();
			}

			if (msgRtn == MessageBoxResult.No)
			{
				return true;
			}

			return false;
		}

		#endregion

		#region Method : Procedure

		#region Method : InitThis

		/// <summary>
		/// Builds the command models and attaches the handlers that do not need the loaded
		/// controls. Handlers for the designer, the lists and the property grid are attached later,
		/// in ViewSBViewEdit_InItLoaded.
		/// </summary>
		void InitThis()
		{
			// base.Model must be set before anything reads thisModel, which is only base.Model
			// cast to ThisModel.
			base.Model = new ThisModel();
			base.Model.ExecuteCommand += Model_ExecuteCommand;
			base.Model.CanExecuteCommand += Model_CanExecuteCommand;

			this.menuCommandOfElementList = new ThisCommandOfElementList();
			this.menuCommandOfElementList.ExecuteCommand += menuCommandOfElementList_ExecuteCommand;
			// One context menu instance is built here and given to every element list row as that
			// row loads.
			this.ContextMenuOfElementList = FMenuItems.GetContextMenu(this.menuCommandOfElementList.MenuItems);

			AppInfo.ViewMain.SetBindingToolbar(this, this.thisModel);

			SBDataContext.sbDataContextObserver.TemplateChanged +=
				new SBDataContextObserver.TemplateChangedHandler(sbDataContextObserver_TemplateChanged);

			InItLoaded += ViewSBViewEdit_InItLoaded;

			ComponentRadioButton.Checked += ComponentRadioButton_Checked;
			ElementRadioButton.Checked += ElementRadioButton_Checked;
			TemplateRadioButton.Checked += TemplateRadioButton_Checked;

			// FMenuItemExt.RegisterShortcut adds the File menu entries to this view's
			// InputBindings with the Control modifier; the keys each entry gets are decided there.
			FMenuItemExt.RegisterShortcut(thisModel.FileMenuItems, this.InputBindings, ModifierKeys.Control);
		}

		/// <summary>
		/// Runs on InItLoaded. It attaches the designer, list, tree, grid, zoom and key handlers,
		/// builds the designer context menu and fills the component and template trees.
		/// </summary>
		void ViewSBViewEdit_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, ViewHandler cViewHandler)
		{
			this.sbDesignerView.MouseDown += sbDesignerView_MouseDown;
			this.sbDesignerView.MouseMove += sbDesignerView_MouseMove;
			this.sbDesignerView.MouseUp += sbDesignerView_MouseUp;
			this.sbDesignerView.DesignModeChanged += sbDesignerView_DesignModeChanged;
			this.sbDesignerView.SelectionChanged += sbDesignerView_SelectionChanged;
			this.sbDesignerView.ElementChanged += sbDesignerView_ElementChanged;

			// The designer's context menu puts copy and paste first. It then reuses the File
			// menu's own items through GetMenuItem, so those entries share their commands with the
			// File menu.
			FMenuItems outerMenuItems = new FMenuItems();
			outerMenuItems.AddMenuItem(Lang.Common_CtxMenu_Copy, thisModel.cmdCopy, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_copy.png"), true);
			outerMenuItems.AddMenuItem(Lang.Common_CtxMenu_Paste, thisModel.cmdPaste, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_paste.png"), true);
			outerMenuItems.AddSeparator();
			outerMenuItems.Add(thisModel.FileMenuItems.GetMenuItem(thisModel.cmdNew));
			outerMenuItems.Add(thisModel.FileMenuItems.GetMenuItem(thisModel.cmdSave));
			outerMenuItems.Add(thisModel.FileMenuItems.GetMenuItem(thisModel.cmdSaveAs));
			outerMenuItems.Add(thisModel.FileMenuItems.GetMenuItem(thisModel.cmdShared));
			outerMenuItems.Add(thisModel.FileMenuItems.GetMenuItem(thisModel.cmdPreview));
			outerMenuItems.Add(thisModel.FileMenuItems.GetMenuItem(thisModel.cmdClose));


			this.sbDesignerView.ContextMenu = FMenuItems.GetContextMenu(outerMenuItems);

			cComponent.ListFill(SBViewHelper.GetComponentList());
			cComponent.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(cComponent_SelectedItemChanged);
			// Focusing the component tree sets ToolType to "Component", and the template tree sets
			// "Template" the same way below. ToolType therefore follows whichever tree was focused
			// last.
			cComponent.GotFocus += (c, e) =>
			{
				this.modelSBViewEdit.ToolType = "Component";
			};

			// Each row becomes a drag source that carries its SBElementItem with a Move effect,
			// and the list itself accepts drops. cElement_Drop reads the item back to change
			// z-order.
			this.cElement.AllowDrop = true;
			cElement.SelectionChanged += new SelectionChangedEventHandler(cElement_SelectionChanged);
			cElement.ListBoxItemLoaded += (sender, e) =>
			{
				var lbi = sender as ListBoxItem;
				lbi.ContextMenu = this.ContextMenuOfElementList;

				new UIDrag(lbi, lbi.DataContext, effect: DragDropEffects.Move);
			};
			cElement.Drop += new DragEventHandler(cElement_Drop);


			cTemplate.ItemsSource = FillTemplateTree();
			cTemplate.GotFocus += (c, e) =>
			{
				this.modelSBViewEdit.ToolType = "Template";
			};

			cTemplate.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(cTemplate_SelectedItemChanged);

			this.cPropertyGrid.SelectedObjectsChanged += cPropertyGrid_SelectedObjectsChanged;
			this.cPropertyGrid.ShowViewDialogEditor += cPropertyGrid_ShowViewDialogEditor;
			this.cPropertyGrid.PropertyValueChanged += cPropertyGrid_PropertyValueChanged;
			this.cPropertyGrid.PropertyEditingStarted += cPropertyGrid_PropertyEditingStarted;
			this.cPropertyGrid.PropertyEditingFinished += cPropertyGrid_PropertyEditingFinished;

			// Space is watched on the whole view rather than on the scroll viewer, so key events
			// bubbling up from any focused child can start the temporary Hand tool.
			cScrollViewer.PreviewMouseWheel += cScrollViewer_PreviewMouseWheel;
			KeyDown += cScrollViewer_KeyDown;
			KeyUp += cScrollViewer_KeyUp;
			cSliderZoom.ValueChanged += cSliderZoom_ValueChanged;

			// 툴박스가 표시되는 시점에 선택도구 선택
			this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new ThreadStart(delegate() { SelectToolArrow(); }));

		}

		void cScrollViewer_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space)
			{
				IsSpaceKey = true;
			}
		}

		void cScrollViewer_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space)
			{
				IsSpaceKey = false;
			}
		}

		/// <summary>
		/// Zooming needs LeftCtrl plus the wheel; the right Ctrl key does not trigger it. Each
		/// wheel event moves the slider by one LargeChange, and the slider keeps the value inside
		/// its own minimum and maximum. For example, with a LargeChange of 0.25, one notch up turns
		/// 1.0 into 1.25.
		/// </summary>
		void cScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Ctrl+MouseWheel 로 확대 축소 조정
			if (Keyboard.IsKeyDown(Key.LeftCtrl))
			{
				// Marking the event handled stops the scroll viewer from also scrolling the
				// content.
				e.Handled = true;

				// A Delta of zero counts as zoom out.
				if (e.Delta > 0)
				{
					cSliderZoom.Value += cSliderZoom.LargeChange;
				}
				else
				{
					cSliderZoom.Value -= cSliderZoom.LargeChange;
				}
			}
		}


		/// <summary>
		/// Keeps the point at the middle of the viewport in place while zooming. The viewport
		/// centre is mapped through the scale before and after the change, and the scroll offsets
		/// move by the difference. Example, for a scale about the origin: an 800x600 viewport has
		/// its centre at (400,300). Going from 1.0 to 1.5 maps that centre to (400,300) and then to
		/// (600,450), so both offsets grow by (200,150).
		/// </summary>
		void cSliderZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// 중앙점 계산
			Point centerOfViewer = new Point(cScrollViewer.ViewportWidth / 2, cScrollViewer.ViewportHeight / 2);

			Point centerOfViewerBeforeScaling = cViewScale.Transform(centerOfViewer);

			cViewScale.ScaleX = cSliderZoom.Value;
			cViewScale.ScaleY = cSliderZoom.Value;

			Point centerOfViewerAfterScaling = cViewScale.Transform(centerOfViewer);

			Vector offsetOfViewer = centerOfViewerAfterScaling - centerOfViewerBeforeScaling;

			cScrollViewer.ScrollToVerticalOffset(cScrollViewer.VerticalOffset + offsetOfViewer.Y);
			cScrollViewer.ScrollToHorizontalOffset(cScrollViewer.HorizontalOffset + offsetOfViewer.X);

		}

		/// <summary>
		/// Any template change rebuilds the whole template tree from the data context.
		/// </summary>
		void sbDataContextObserver_TemplateChanged()
		{
			cTemplate.ListFill(FillTemplateTree());
		}

		/// <summary>
		/// Accordion layout: the section whose radio button is checked gets the star row and takes
		/// the remaining height, and the other two shrink to 33-pixel rows. The two handlers below
		/// do the same for the element and component sections.
		/// </summary>
		void TemplateRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			this.AccordionRow1.Height = new GridLength(33, GridUnitType.Pixel);
			this.AccordionRow2.Height = new GridLength(33, GridUnitType.Pixel);
			this.AccordionRow3.Height = new GridLength(1, GridUnitType.Star);
		}
		void ElementRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			this.AccordionRow1.Height = new GridLength(33, GridUnitType.Pixel);
			this.AccordionRow2.Height = new GridLength(1, GridUnitType.Star);
			this.AccordionRow3.Height = new GridLength(33, GridUnitType.Pixel);
		}

		void ComponentRadioButton_Checked(object sender, RoutedEventArgs e)
		{
			this.AccordionRow1.Height = new GridLength(1, GridUnitType.Star);
			this.AccordionRow2.Height = new GridLength(33, GridUnitType.Pixel);
			this.AccordionRow3.Height = new GridLength(33, GridUnitType.Pixel);


		}



		/// <summary>
		/// Static, so the tab header text can be built without an instance; InitSBViewEditModel
		/// puts it in front of the view name.
		/// </summary>
		public static string GetViewName()
		{
			return Lang.Manager_Viewedit_Tab_Title;
		}

		/// <summary>
		/// Compares cb with each command of thisModel in turn and runs the first match. A command
		/// with no branch here falls through to WindowsHelper.MsgBox준비중. New goes through
		/// ModelMainMenu.RunMenu_View, Share passes the current ViewID, and Close asks the tabbed
		/// view to close this tab.
		/// </summary>
		void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			if (cb.Equals(this.thisModel.cmdCopy)) ActCmdCopy();
			else if (cb.Equals(this.thisModel.cmdPaste)) ActCmdPaste();


			else if (cb.Equals(this.thisModel.cmdNew)) ModelMainMenu.RunMenu_View("NewView");
			else if (cb.Equals(this.thisModel.cmdSave)) ActCmdSave();
			else if (cb.Equals(this.thisModel.cmdSaveAs)) ActCmdSaveAs();
			else if (cb.Equals(this.thisModel.cmdShared)) PrjActions.ViewShared(this.modelSBViewEdit.ViewID);
			else if (cb.Equals(this.thisModel.cmdPreview)) ActCmdPreview();
			else if (cb.Equals(this.thisModel.cmdClose)) AppInfo.cTabbedView.CloseView(this);

			else if (cb.Equals(this.thisModel.cmdUndo)) modelSBViewEdit.ActCmdUndo();
			else if (cb.Equals(this.thisModel.cmdRedo)) modelSBViewEdit.ActCmdRedo();
			else if (cb.Equals(this.thisModel.cmdFront)) ActCmdFront();
			else if (cb.Equals(this.thisModel.cmdBack)) ActCmdBack();
			else if (cb.Equals(this.thisModel.cmdAlignLeft)) ActCmdAlignLeft();
			else if (cb.Equals(this.thisModel.cmdAlignRight)) ActCmdAlignRight();
			else if (cb.Equals(this.thisModel.cmdAlignCenter)) ActCmdAlignCenter();
			else if (cb.Equals(this.thisModel.cmdAlignTop)) ActCmdAlignTop();
			else if (cb.Equals(this.thisModel.cmdAlignBottom)) ActCmdAlignBottom();
			else if (cb.Equals(this.thisModel.cmdAlignMiddle)) ActCmdAlignMiddle();
			else if (cb.Equals(this.thisModel.cmdSizeWidth)) ActCmdSizeWidth();
			else if (cb.Equals(this.thisModel.cmdSizeHeight)) ActCmdSizeHeight();
			else if (cb.Equals(this.thisModel.cmdSpacingHorizontal)) ActCmdSpacingHorizontal();
			else if (cb.Equals(this.thisModel.cmdSpacingVertical)) ActCmdSpacingVertical();


			else WindowsHelper.MsgBox준비중();
		}

		/// <summary>
		/// Copy needs at least one selected element, and paste needs copied elements on the model.
		/// Undo and redo ask the model and are disabled until LoadView creates it. Every other
		/// command is always enabled.
		/// </summary>
		bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			if (cb.Equals(thisModel.cmdCopy))
			{
				if (this.sbDesignerView.GetSelectionElements().Count() < 1) return false;
			}
			else if (cb.Equals(thisModel.cmdPaste))
			{
				if (this.modelSBViewEdit == null || this.modelSBViewEdit.CopyElements == null ||
					this.modelSBViewEdit.CopyElements.Count() < 1) return false;
			}
			else if (cb.Equals(thisModel.cmdUndo))
			{
				if (this.modelSBViewEdit == null) return false;
				return this.modelSBViewEdit.CanUndo();
			}
			else if (cb.Equals(thisModel.cmdRedo))
			{
				if (this.modelSBViewEdit == null) return false;
				return this.modelSBViewEdit.CanRedo();
			}

			return true;
		}

		/// <summary>
		/// Row context menu: move up and move down change z-order through the designer, and delete
		/// removes the element through the model.
		/// </summary>
		void menuCommandOfElementList_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			if (cb.Equals(this.menuCommandOfElementList.cmdForward)) this.sbDesignerView.ActCmdForward();
			else if (cb.Equals(this.menuCommandOfElementList.cmdBackward)) this.sbDesignerView.ActCmdBackward();
			else if (cb.Equals(this.menuCommandOfElementList.cmdRemove)) this.modelSBViewEdit.ActCmdRemoveElement();
		}


		/// <summary>
		/// Starts a hand pan. The call does nothing while a pan is already running or when no tool
		/// is set, and only the "Hand" tool starts one. The start pointer position and the scroll
		/// offsets are stored, and the mouse is captured so that moves outside the designer still
		/// reach MouseMove.
		/// </summary>
		void sbDesignerView_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (this.HandMouseDown || TypeHelper.IsNullEmpty(this.modelSBViewEdit.Tool)) return;

			if (this.modelSBViewEdit.Tool.Equals("Hand"))
			{
				this.HandMouseDown = true;
				this.sbDesignerView.Cursor = Cursors.Hand;
				this.sbDesignerView.CaptureMouse();
				this.HandMousePosition = e.GetPosition(this.cScrollViewer);
				this.ViewerStartOffset = new Point(this.cScrollViewer.HorizontalOffset, this.cScrollViewer.VerticalOffset);
			}
		}

		/// <summary>
		/// Pan state is set by MouseDown, read by MouseMove and cleared by MouseUp. Positions are
		/// taken relative to cScrollViewer, so they do not shift while the content scrolls.
		/// </summary>
		bool HandMouseDown = false;
		Point HandMousePosition;
		Point ViewerStartOffset;

		void sbDesignerView_MouseMove(object sender, MouseEventArgs e)
		{
			if (!this.HandMouseDown) return;


			Point currentMousePosition = e.GetPosition(this.cScrollViewer);
			// Both branches on each axis equal the start position minus the current one, so the
			// content follows the pointer. Example: a start of (100,100) and a pointer at (130,80)
			// give a delta of (-30,20). The horizontal offset drops by 30 and the vertical offset
			// grows by 20, both measured from the offsets stored at MouseDown.
			Point delta = new Point(
				currentMousePosition.X > HandMousePosition.X ? -(currentMousePosition.X - HandMousePosition.X) : HandMousePosition.X - currentMousePosition.X,
				currentMousePosition.Y > HandMousePosition.Y ? -(currentMousePosition.Y - HandMousePosition.Y) : HandMousePosition.Y - currentMousePosition.Y
				);

			cScrollViewer.ScrollToHorizontalOffset(this.ViewerStartOffset.X + delta.X);
			cScrollViewer.ScrollToVerticalOffset(this.ViewerStartOffset.Y + delta.Y);
		}

		/// <summary>
		/// Clears the pan flag on any button release, then releases the capture taken in MouseDown
		/// if it is still held.
		/// </summary>
		void sbDesignerView_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.HandMouseDown = false;

			if (this.sbDesignerView.IsMouseCaptured)
			{
				Mouse.OverrideCursor = null;
				this.sbDesignerView.ReleaseMouseCapture();
			}
		}

		/// <summary>
		/// When the designer switches back to its View mode, the component tree returns to the
		/// arrow tool.
		/// </summary>
		void sbDesignerView_DesignModeChanged(com.JALSAVAN.WPF.Controls.UIDesigner.UIDesigner.emMode mode)
		{
			// Arrow로 툴 변경
			if (mode == com.JALSAVAN.WPF.Controls.UIDesigner.UIDesigner.emMode.View)
			{
				SelectToolArrow();
			}
		}

		/// <summary>
		/// A designer selection goes to the property grid first and then to the element list.
		/// </summary>
		void sbDesignerView_SelectionChanged(IEnumerable<UIElement> elements)
		{
			SelecteObject(elements);
			SelectionElementList(elements);
		}

		/// <summary>
		/// Rebuilds the element list after the designer's elements change. IsEventBlocked stays
		/// true while the rows are replaced, so cElement_SelectionChanged ignores the list's
		/// selection changes during the refill. The designer's current selection is then restored
		/// into the list.
		/// </summary>
		void sbDesignerView_ElementChanged(com.JALSAVAN.WPF.Controls.UIDesigner.UIDesigner sender)
		{
			this.sbDesignerView.IsEventBlocked = true;
			sbElementList.ElementListFill(this.sbDesignerView);
			cElement.FillSelector(sbElementList.Elements);
			this.sbDesignerView.IsEventBlocked = false;

			SelectionElementList(this.sbDesignerView.GetSelectionElements());
		}

		/// <summary>
		/// A TreeView's ItemContainerGenerator creates containers only for top-level items. A null
		/// container therefore marks a nested item, and its display text becomes the tool. Choosing
		/// a top-level category sets "Arrow".
		/// </summary>
		void cComponent_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (this.cComponent.ItemContainerGenerator.ContainerFromItem(e.NewValue) == null)
			{
				modelSBViewEdit.Tool = e.NewValue.GetDisplay();
			}
			else
			{
				modelSBViewEdit.Tool = "Arrow";
			}
		}

		/// <summary>
		/// Same rule as the component tree. A nested template item sets Tool to its value, which is
		/// the template ID from FillTemplateTree. A top-level tag folder, "No Tagging" included,
		/// sets "Arrow".
		/// </summary>
		void cTemplate_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (this.cTemplate.ItemContainerGenerator.ContainerFromItem(e.NewValue) == null)
			{
				modelSBViewEdit.Tool = e.NewValue.GetValue().ToString();
			}
			else
			{
				modelSBViewEdit.Tool = "Arrow";
			}
		}

		void cElement_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Ignored while code is refilling or reselecting the list, because that code sets
			// IsEventBlocked.
			if (this.sbDesignerView.IsEventBlocked) return;

			// The designer gets the full current selection of the list, which replaces its own:
			// the designer replaces on Add without Ctrl and on Remove with Ctrl. When the list is
			// empty the designer selection is cleared instead.
			IEnumerable<UIElement> elements = from p in this.cElement.SelectedItems.ToList() select ((ItemPairs)p).Value as UIElement;

			// An empty list selection clears the designer selection instead of being passed on as
			// an empty set.
			if (elements.Count() < 1)
			{
				this.sbDesignerView.SelectionClear();
				return;
			}

			this.sbDesignerView.Selection(Keyboard.Modifiers == ModifierKeys.Control ? SelectionType.Remove : SelectionType.Add, elements);
		}

		/// <summary>
		/// Changes z-order by drag and drop inside the element list. The dragged row is read back
		/// by its type. Dropping on anything that is not a row calls the designer's ActCmdBack, the
		/// same call the Back toolbar command makes. Dropping a row on itself does nothing;
		/// otherwise ActChangedZIndex gets the dragged element and the target element.
		/// </summary>
		void cElement_Drop(object sender, DragEventArgs e)
		{
			SBElementList.SBElementItem dragItem = e.Data.GetData(typeof(SBElementList.SBElementItem)) as SBElementList.SBElementItem;
			if (dragItem == null) return;

			SBElementList.SBElementItem dropItem = UIHelper.GetDataContext(e.OriginalSource) as SBElementList.SBElementItem;
			if (dropItem == null)
			{
				sbDesignerView.ActCmdBack();
				return;
			}

			UIElement dropElement = dragItem.Value as UIElement;
			UIElement toElement = dropItem.Value as UIElement;

			if (dropElement.Equals(toElement)) return;

			this.sbDesignerView.ActChangedZIndex(dropElement, toElement);
		}


		/// <summary>
		/// When the grid shows the view object itself (an SBViewBase), the tool returns to arrow,
		/// the designer selection is cleared and the designer takes focus. Focus calls are queued
		/// at Input priority, so they run after the current event work finishes.
		/// </summary>
		void cPropertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
		{
			if (this.cPropertyGrid.SelectedObject is SBViewBase)
			{
				SelectToolArrow();
				this.sbDesignerView.SelectionClear();
				AsyncFactory.DispatcherBeginInvoke(this.sbDesignerView, System.Windows.Threading.DispatcherPriority.Input, new Action(() => { this.sbDesignerView.Focus(); }), null);
			}

			// If an element is still selected, it gets keyboard focus through the same kind of
			// queued call.
			UIElement el = this.sbDesignerView.GetSelectionElements().FirstOrDefault();
			if (el != null)
			{
				AsyncFactory.DispatcherBeginInvoke(el, System.Windows.Threading.DispatcherPriority.Input, new Action(() => { el.Focus(); }), null);
			}
		}

		/// <summary>
		/// Only answers editor requests raised by this view's own grid; any other sender gets
		/// false.
		/// </summary>
		bool cPropertyGrid_ShowViewDialogEditor(com.JALSAVAN.WPF.Controls.Controls.uPropertyGrid sender, object editor, object value, ref object returnValue)
		{
			if (sender != cPropertyGrid) return false;

			return SBViewHelperManager.ShowViewDialogEditor(editor, value, ref returnValue);
		}

		/// <summary>
		/// Records an undo unit for a committed grid value. Brush values, a null FontFamily and
		/// slider editors are skipped here and recorded by the editing started/finished pair
		/// instead. Equal old and new values add no unit. The closures capture the old and new
		/// values, so undo and redo set exactly those values again.
		/// </summary>
		void cPropertyGrid_PropertyValueChanged(object sender, System.Windows.Controls.WpfPropertyGrid.PropertyValueChangedEventArgs e)
		{
			System.Windows.Controls.WpfPropertyGrid.PropertyItemValue newPropertyValue = e.NewValue as System.Windows.Controls.WpfPropertyGrid.PropertyItemValue;
			System.Windows.Controls.WpfPropertyGrid.PropertyItem propertyChanged = e.Property;

			// PropertyEditingStarted에서 처리
			if (propertyChanged.PropertyType == typeof(Brush) ||
				(propertyChanged.PropertyType == typeof(FontFamily) && newPropertyValue.Value == null) ||
				propertyChanged.Editor.GetType().Name.IndexOf("Slider") >= 0) return;

			object oldValue = e.OldValue;
			object newValue = newPropertyValue.Value;

			if (TypeHelper.PropertyInfo.EqualsValue(oldValue, newValue)) return;

			UndoUnit undoUnit = new UndoUnit(string.Format("Property Changed : {0}", newPropertyValue.ParentProperty.DisplayName));

			undoUnit.UndoAction = (u) =>
			{
				// When Component is an object[], as it is when the grid edits several objects, the
				// value is set on each of them.
				if (propertyChanged.Component is object[])
				{
					foreach (object component in (propertyChanged.Component as object[]))
					{
						TypeHelper.PropertyInfo.SetValue(component, propertyChanged.Name, oldValue);
					}
				}
				else
				{
					TypeHelper.PropertyInfo.SetValue(propertyChanged.Component, propertyChanged.Name, oldValue);
				}
			};
			undoUnit.RedoAction = (r) =>
			{
				if (propertyChanged.Component is object[])
				{
					foreach (object component in (propertyChanged.Component as object[]))
					{
						TypeHelper.PropertyInfo.SetValue(component, propertyChanged.Name, newValue);
					}
				}
				else
				{
					TypeHelper.PropertyInfo.SetValue(propertyChanged.Component, propertyChanged.Name, newValue);
				}
			};

			this.modelSBViewEdit.UndoManager.AddUnit(undoUnit);
		}

		/// <summary>
		/// Snapshot taken when a Brush or slider edit starts and read when it finishes. Only one
		/// edit is tracked at a time.
		/// </summary>
		object tmpPropertyEditingValue;

		/// <summary>
		/// Uses the same filter as Finished: only Brush properties and editors whose type name
		/// contains "Slider" take a snapshot, made by UIHelper.CloneParse from the value at the
		/// start of the edit.
		/// </summary>
		void cPropertyGrid_PropertyEditingStarted(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.WpfPropertyGrid.PropertyItemValue newPropertyValue = ((FrameworkElement)e.OriginalSource).DataContext as System.Windows.Controls.WpfPropertyGrid.PropertyItemValue;
			System.Windows.Controls.WpfPropertyGrid.PropertyItem propertyItem = newPropertyValue.ParentProperty;

			if (propertyItem.PropertyType != typeof(Brush) &&
				propertyItem.Editor.GetType().Name.IndexOf("Slider") < 0) return;

			this.tmpPropertyEditingValue = UIHelper.CloneParse(newPropertyValue.Value);
		}

		/// <summary>
		/// Makes one undo unit out of the whole edit, from the snapshot to the final value. Undo
		/// and redo set the value on each object of an object[] component, as PropertyValueChanged
		/// does.
		/// </summary>
		void cPropertyGrid_PropertyEditingFinished(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.WpfPropertyGrid.PropertyItemValue newPropertyValue = ((FrameworkElement)e.OriginalSource).DataContext as System.Windows.Controls.WpfPropertyGrid.PropertyItemValue;
			System.Windows.Controls.WpfPropertyGrid.PropertyItem propertyItem = newPropertyValue.ParentProperty;

			if (propertyItem.PropertyType != typeof(Brush) &&
				propertyItem.Editor.GetType().Name.IndexOf("Slider") < 0) return;

			// Compares the start snapshot with the final value, so a whole drag becomes one unit.
			// For example, a slider moved from 0.5 through many values to 0.8 is undone straight
			// to 0.5 and redone to 0.8. An edit that ends where it started adds nothing.
			object oldValue = this.tmpPropertyEditingValue;
			object newValue = newPropertyValue.Value;

			if (TypeHelper.PropertyInfo.EqualsValue(oldValue, newValue)) return;

			UndoUnit undoUnit = new UndoUnit(string.Format("Property Changed : {0}", newPropertyValue.ParentProperty.DisplayName));

			undoUnit.UndoAction = (u) =>
			{
				// A single component is wrapped in a one-element array, so the same loop handles
				// both cases.
				foreach (object component in (propertyItem.Component as object[] ?? new[] { propertyItem.Component }))
					TypeHelper.PropertyInfo.SetValue(component, propertyItem.Name, oldValue);
			};
			undoUnit.RedoAction = (r) =>
			{
				foreach (object component in (propertyItem.Component as object[] ?? new[] { propertyItem.Component }))
					TypeHelper.PropertyInfo.SetValue(component, propertyItem.Name, newValue);
			};

			this.modelSBViewEdit.UndoManager.AddUnit(undoUnit);
		}

		#endregion

		#endregion


		#region LoadView, CloseView

		/// <summary>
		/// Null until LoadView, replaced on every LoadView and disposed by CloseView. Most handlers
		/// dereference it without a check.
		/// </summary>
		public ModelSBViewEdit modelSBViewEdit { get; set; }

		/// <summary>
		/// Loads a view into the designer with a fresh model. Switching to a different ID first
		/// runs CheckClose and stops if it returns false. The first load, or loading the same ID
		/// again, skips the prompt.
		/// </summary>
		public void LoadView(string viewID)
		{
			if (this.modelSBViewEdit != null && viewID != this.modelSBViewEdit.ViewID)
			{
				if (!CheckClose()) return;
			}

			CloseView();

			InitSBViewEditModel();


			this.modelSBViewEdit.LoadView(viewID);
			// An existing view gets the same SaveView(true) call that ActCmdSave makes after a
			// successful write; a null viewID skips it.
			if (viewID != null) this.modelSBViewEdit.SaveView(true);

			// The element list is rebuilt from the designer only after the model has loaded the
			// view into it.
			sbElementList = new SBElementList();
			sbElementList.ElementListFill(this.sbDesignerView);
			cElement.FillSelector(sbElementList.Elements);

			// No elements are passed, so the grid shows the designer's own DsnProperty.
			SelecteObject();


			// The ViewName notification is queued at Background priority, so the handler set up in
			// InitSBViewEditModel writes the tab header after the current load work has finished.
			this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate()
			{
				this.modelSBViewEdit.NotifyPropertyChanged("ViewName");
			}));
		}

		/// <summary>
		/// Works with no model loaded: the model is disposed only when one exists, and the designer
		/// view is closed either way.
		/// </summary>
		public void CloseView()
		{
			if (this.modelSBViewEdit != null)
			{
				this.modelSBViewEdit.Dispose();
				this.modelSBViewEdit = null;
			}

			this.sbDesignerView.CloseView();
		}

		/// <summary>
		/// Creates the model, binds it to the designer and mirrors two model properties into this
		/// tab: IsModify into the tab's IsChanged mark and ViewName into its header. Both do
		/// nothing when this view is not found among the tabbed view's items.
		/// </summary>
		void InitSBViewEditModel()
		{
			this.modelSBViewEdit = new ModelSBViewEdit();
			this.modelSBViewEdit.SetDesignerView(this.sbDesignerView);

			this.modelSBViewEdit.PropertyChanged += (sender, e) =>
			{
				if (e.PropertyName.Equals("IsModify"))
				{
					// View의 IsChanged 바인딩
					uTabbedView.ViewItemModel viewItemModel = AppInfo.cTabbedView.ViewItemModels.Where(p => p.View.Equals(this))
						.FirstOrDefault();

					if (viewItemModel == null) return;

					viewItemModel.IsChanged = this.modelSBViewEdit.IsModify;
				}
				else if (e.PropertyName.Equals("ViewName"))
				{
					// View의 Header 바인딩
					uTabbedView.ViewItemModel viewItemModel = AppInfo.cTabbedView.GetViewItemModel(this);
					if (viewItemModel == null) return;

					// The header reads "title-name": with a title of "View Edit" and a ViewName of
					// "Main", it reads "View Edit-Main".
					string header = string.Format(
					"{0}-{1}",
					ViewSBViewEdit.GetViewName(),
					this.modelSBViewEdit.ViewName);

					viewItemModel.Header = header;
				}
			};
		}

		/// <summary>
		/// Leaves the tree alone when "Arrow" is already selected. Otherwise the selection change
		/// raises cComponent_SelectedItemChanged, which sets the model's Tool from the new item.
		/// </summary>
		void SelectToolArrow()
		{
			// ToolPointer에서 등록한 Item 중 "Arrow" 또는 "Pointer"가 있으면 해당 Item 선택
			if (cComponent.SelectedItem.GetDisplay() != "Arrow")
				cComponent.SelectedItemByDisplay(new string[] { "Pointer", "Arrow" });
		}

		/// <summary>
		/// Builds the template tree. It makes one folder per distinct tag name, holding the
		/// templates tagged with it (display is the template Name, value is the template ID). A "No
		/// Tagging" folder with value "TagEmpty" then holds templates that have no tag row. Tag
		/// rows whose template is missing from the config are skipped, empty tag folders are
		/// dropped, and a template with several tags appears under each. Example: tags (Red,T1),
		/// (Red,T2), (Blue,T1) and templates T1, T2, T3 give Red: T1, T2; Blue: T1; No Tagging: T3.
		/// </summary>
		IEnumerable FillTemplateTree()
		{
			DataTable dtAllTag = SBDataContext.GetTagSource(CONFIG_TYPE.Template);
			ImageSource imgFolder = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/tag.png");
			ImageSource imgTemplate = ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/template.png");

			IpList pList = new IpList();

			foreach (DataRow drDistinct in dtAllTag.GroupBy("Name").Rows)
			{
				IpWithChildImage ip = new IpWithChildImage(drDistinct.Str("Name"), drDistinct.Str("Name"), imgFolder);
				// Single quotes are doubled so the tag name stays one literal in the DataTable
				// filter: A'B becomes Name='A''B'.
				foreach (DataRow dr in dtAllTag.Select("Name='" + drDistinct.Str("Name").Replace("'", "''") + "'"))
				{
					string templateID = dr.Str("Value");
					DataRow drTemplate = SBDataContext.GetConfigDataRow(CONFIG_TYPE.Template, templateID);
					if (drTemplate != null)
					{
						IpWithChildImage childIp = new IpWithChildImage(drTemplate.Str("Name"), templateID, imgTemplate);
						ip.AddChild(childIp);
					}
				}
				if (ip.Children.Count > 0) pList.Add(ip);
			}

			// Not Tagging
			DataTable dtAllTemplate = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Template);

			// A group join followed by DefaultIfEmpty is a left outer join on template ID equal to
			// tag value. has is null only for a template with no tag row, so q2 lists each
			// untagged template once.
			var q1 = from template in dtAllTemplate.AsEnumerable()
					 join tag in dtAllTag.AsEnumerable()
						 on template.Field<string>("ID") equals tag.Field<string>("Value")
						 into collection
					 from has in collection.DefaultIfEmpty()
					 select new { template, has };

			var q2 = from c in q1
					 where c.has == null
					 select new object[] { c.template.Field<string>("ID"), c.template.Field<string>("Name") };

			// The "No Tagging" folder is added even when no template ends up in it.
			IpWithChildImage ipNoTag = new IpWithChildImage("No Tagging", "TagEmpty", imgFolder);
			pList.Add(ipNoTag);

			foreach (var a in q2)
			{
				IpWithChildImage childIp = new IpWithChildImage(a[1].ToString(), a[0].ToString(), imgTemplate);
				ipNoTag.AddChild(childIp);
			}

			return pList;
		}

		/// <summary>
		/// Chooses what the property grid shows. For one element it shows the element's DsnProperty
		/// if the element is an IDsnControl, and otherwise the element itself. Several elements go
		/// in through SelectedObjects as an array, built with the same per-element choice. Null or
		/// empty input shows the designer's own DsnProperty.
		/// </summary>
		void SelecteObject(IEnumerable<UIElement> elements = null)
		{
			if (elements != null && elements.Count() > 0)
			{
				if (elements.Count() == 1)
				{
					UIElement el = elements.First();
					if (el is IDsnControl)
					{
						IDsnControl c = el as IDsnControl;
						this.cPropertyGrid.SelectedObject = c.DsnProperty;
					}
					else
					{
						this.cPropertyGrid.SelectedObject = el;
					}
					return;

				}

				List<object> targets = new List<object>();

				foreach (UIElement el in elements)
				{
					if (el is IDsnControl)
					{
						IDsnControl c = el as IDsnControl;
						targets.Add(c.DsnProperty);
					}
					else
					{
						targets.Add(el);
					}


				}
				this.cPropertyGrid.SelectedObjects = targets.ToArray();

				return;
			}

			// Assigned only when it differs from the grid's current object, so a repeated call
			// does not reassign the same object.
			if (sbDesignerView.DsnProperty != null &&
				!sbDesignerView.DsnProperty.Equals(this.cPropertyGrid.SelectedObject))
			{
				this.cPropertyGrid.SelectedObject = sbDesignerView.DsnProperty;
			}
		}

		/// <summary>
		/// Mirrors a designer selection into the element list, queued at Input priority.
		/// IsEventBlocked is set during the change so cElement_SelectionChanged does not send the
		/// selection back to the designer. It is cleared afterwards only if this call set it, so an
		/// outer block stays in force.
		/// </summary>
		void SelectionElementList(IEnumerable<UIElement> elements)
		{
			AsyncFactory.DispatcherBeginInvoke(cElement, System.Windows.Threading.DispatcherPriority.Input, new Action(() =>
			{
				bool IsEventBlocked = this.sbDesignerView.IsEventBlocked;

				if (!IsEventBlocked) this.sbDesignerView.IsEventBlocked = true;

				cElement.SelectedItems.Clear();
				if (elements != null)
				{
					// Rows are found by matching their Value against each element, and elements
					// with no row are skipped. ItemsSource must be the SBElementItem list that was
					// given to FillSelector.
					var eList = cElement.ItemsSource as IEnumerable<SBElementList.SBElementItem>;

					foreach (UIElement el in elements)
					{
						SBElementList.SBElementItem elItem = eList.Where(p => p.Value.Equals(el)).FirstOrDefault();
						if (elItem != null) cElement.SelectedItems.Add(elItem);
					}
				}
				else
				{
					Console.Write(1);
				}

				if (!IsEventBlocked) this.sbDesignerView.IsEventBlocked = false;
			}), null);
		}
		#endregion

		#region Method : Act

		/// <summary>
		/// SaveView(false) writes the view. Only when it works is SaveView(true) called; on failure
		/// the last error from the data context is shown. Returns whether the view was written.
		/// </summary>
		public bool ActCmdSave()
		{
			if (this.modelSBViewEdit.SaveView(false))
			{
				this.modelSBViewEdit.SaveView(true);

				AppInfo.ViewMain.ShowStatusMessage(Lang.Common_Popup_Save_Msg, TimeSpan.FromSeconds(2));
				return true;
			}
			else
			{
				WindowsHelper.MsgBox("Failed", SBDataContext.GetLastErrorMessage(), messageBoxImage: MessageBoxImage.Error);
				return false;
			}
		}

		/// <summary>
		/// Success shows the saved status message; a failure with an empty message shows nothing at
		/// all.
		/// </summary>
		public void ActCmdSaveAs()
		{
			ReturnData rtn = this.modelSBViewEdit.SaveAsView();

			if (rtn.IsSuccess)
			{
				AppInfo.ViewMain.ShowStatusMessage(Lang.Common_Popup_Save_Msg, TimeSpan.FromSeconds(2));
			}
			else if (!string.IsNullOrEmpty(rtn.Message))
			{
				WindowsHelper.MsgBox("Failed", rtn.Message, messageBoxImage: MessageBoxImage.Error);
			}


		}

		/// <summary>
		/// Preview builds a View config from the current design under the fixed ID
		/// "TemporaryObjectID", stores it as a temporary object and previews it by that ID. Every
		/// preview reuses the same ID.
		/// </summary>
		public void ActCmdPreview()
		{
			com.JALSAVAN.SB.Biz.Config.View viewPreview = modelSBViewEdit.GetViewConfig("TemporaryObjectID");
			ConfigDBManager.CreateObjectTemporary(CONFIG_TYPE.View, viewPreview);
			PrjActions.ViewPreview("TemporaryObjectID");
		}

		/// <summary>
		/// These Act methods forward to modelSBViewEdit (copy, paste, group, ungroup, undo, redo,
		/// save template) and need LoadView to have run.
		/// </summary>
		public void ActCmdCopy()
		{
			this.modelSBViewEdit.ActCmdCopy();
		}

		public void ActCmdPaste()
		{
			this.modelSBViewEdit.ActCmdPaste();
		}

		public void ActCmdGroup(Dsn_GroupElement.emPanelType panelType)
		{
			this.modelSBViewEdit.ActCmdGroup(panelType);
		}

		public void ActCmdUnGroup()
		{
			this.modelSBViewEdit.ActcmdUnGroup();
		}

		public void ActCmdUndo()
		{
			this.modelSBViewEdit.ActCmdUndo();
		}

		public void ActCmdRedo()
		{
			this.modelSBViewEdit.ActCmdRedo();
		}

		public void ActCmdSaveTemplate()
		{
			this.modelSBViewEdit.ActCmdSaveTemplate();
		}

		/// <summary>
		/// From here on the Act methods forward to sbDesignerView. The toolbar reaches them through
		/// Model_ExecuteCommand, while the element list's forward and backward commands call the
		/// designer directly.
		/// </summary>
		public void ActCmdFront()
		{
			this.sbDesignerView.ActCmdFront();
		}

		public void ActCmdBack()
		{
			this.sbDesignerView.ActCmdBack();
		}

		public void ActCmdForward()
		{
			this.sbDesignerView.ActCmdForward();
		}

		public void ActCmdBackward()
		{
			this.sbDesignerView.ActCmdBackward();
		}

		public void ActCmdAlignLeft()
		{
			this.sbDesignerView.ActCmdAlignLeft();
		}

		public void ActCmdAlignCenter()
		{
			this.sbDesignerView.ActCmdAlignCenter();
		}

		public void ActCmdAlignRight()
		{
			this.sbDesignerView.ActCmdAlignRight();
		}

		public void ActCmdAlignTop()
		{
			this.sbDesignerView.ActCmdAlignTop();
		}

		public void ActCmdAlignMiddle()
		{
			this.sbDesignerView.ActCmdAlignMiddle();
		}

		public void ActCmdAlignBottom()
		{
			this.sbDesignerView.ActCmdAlignBottom();
		}

		public void ActCmdSizeWidth()
		{
			this.sbDesignerView.ActCmdSizeWidth();
		}

		public void ActCmdSizeHeight()
		{
			this.sbDesignerView.ActCmdSizeHeight();
		}

		public void ActCmdSpacingHorizontal()
		{
			this.sbDesignerView.ActCmdSpacingHorizontal();
		}

		public void ActCmdSpacingVertical()
		{
			this.sbDesignerView.ActCmdSpacingVertical();
		}

		#endregion

		#region MyRegion

		/// <summary>
		/// Typed view of base.Model. InitThis puts a ThisModel there, and the cast gives null for
		/// any other model type.
		/// </summary>
		ThisModel thisModel { get { return base.Model as ThisModel; } }
		/// <summary>
		/// Command model behind the element list rows' context menu, built once in InitThis.
		/// </summary>
		ThisCommandOfElementList menuCommandOfElementList;
		ContextMenu ContextMenuOfElementList;
		/// <summary>
		/// Rows shown in cElement. A new list is made on each LoadView, and it is refilled in place
		/// when the designer's elements change.
		/// </summary>
		SBElementList sbElementList;
		#endregion
	}
}
