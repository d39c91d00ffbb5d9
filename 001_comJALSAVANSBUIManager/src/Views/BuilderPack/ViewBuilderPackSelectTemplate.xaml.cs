/*
 * A dialog that lists the templates from a DataTable given to InitParameters, lets the user tick
 * some, and previews the highlighted one. InitParameters must run before load, because the load
 * handler aliases the table's columns and binds it to the grid. The SelectAll check box sets the
 * Selected flag on every row. Highlighting a row loads its template from the builder pack's
 * compressed data when the pack holds that ID, and from the data context otherwise. It then draws
 * the template's elements on a canvas shifted so the top-left bound sits at the origin. OK returns
 * ConfigItems for the ticked rows, and Cancel returns false.
 */
using System;
using System.Data;
using System.Windows;
using System.Collections.Generic;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.Biz.Config;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.SB.Biz.BuilderPack;
using com.JALSAVAN.Framework.Utility;

namespace com.JALSAVAN.SB.UI.Manager.Views.BuilderPack
{
	using Template = com.JALSAVAN.SB.Biz.Config.Template;

	public partial class ViewBuilderPackSelectTemplate : View
	{
		#region [ Initialization ]

		public ViewBuilderPackSelectTemplate()
		{
			InitializeComponent();

			InitThis();
		}

		#endregion [ Initialization ]

		#region [ Event ]

		private void InitThis()
		{
			Model = new ThisModel();
			InItLoaded += ViewBuilderPackSelectTemplate_InItLoaded;
		}
		private void ViewBuilderPackSelectTemplate_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;
			cViewHandler.cABControls.CheckChanged += cABControls_CheckChanged;
            cDataGrid.SelectedItemsChanged += cDataGrid_SelectedItemsChanged;

			// Applies the Name and Description aliases to the table before the grid receives it.
			thisModel.LoadData();

			cDataGrid.DataTable = thisModel.dtTemplate;
			cDataGrid.Mode = uDataGrid.emMode.SelectRow;

			// Only the Selected column can be edited, and clicking it selects the record. Name and
			// Description are read-only and select a single cell.
			cDataGrid.FieldLayouts[0].Fields["Selected"].Settings.AllowEdit = true;
			cDataGrid.FieldLayouts[0].Fields["Selected"].Settings.CellClickAction = Infragistics.Windows.DataPresenter.CellClickAction.SelectRecord;
			cDataGrid.FieldLayouts[0].Fields["Name"].Settings.AllowEdit = false;
			cDataGrid.FieldLayouts[0].Fields["Name"].Settings.CellClickAction = Infragistics.Windows.DataPresenter.CellClickAction.SelectCell;
			cDataGrid.FieldLayouts[0].Fields["Description"].Settings.AllowEdit = false;
			cDataGrid.FieldLayouts[0].Fields["Description"].Settings.CellClickAction = Infragistics.Windows.DataPresenter.CellClickAction.SelectCell;
		}

		public override void InitParameters(params object[] parameters)
		{
			// Expects a DataTable at index 0 and a BuilderPackHelper at index 1. A wrong type
			// becomes null through the as casts, and fewer than two parameters throws.
			thisModel.dtTemplate = parameters[0] as DataTable;
			thisModel.BuilderPackHelper = parameters[1] as BuilderPackHelper;
		}

		private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			if (cb.Name.Equals("cmdOK"))
			{
				List<ConfigItem> lstConfigItems = new List<ConfigItem>();
				if (cDataGrid.DataTable.Rows.Count > 0)
				{
					foreach (DataRow dr in cDataGrid.DataTable.Rows)
					{
						// Selected must hold a boolean in each row, because Convert.ToBoolean
						// throws on DBNull.
						if (Convert.ToBoolean(dr["Selected"]))
						{
							var configItem = new ConfigItem(dr["ID"].ToString(),
															dr["Name"].ToString(),
															dr["Description"].ToString(),
															dr["Version"].ToString());
							lstConfigItems.Add(configItem);
						}
					}
				}
				

				// The list is empty when nothing is ticked, yet the dialog still returns true.
				cViewHandler.DialogResult(true, lstConfigItems );
			}
			else if (cb.Name.Equals("cmdCancel"))
			{
				cViewHandler.DialogResult(false);
			}
		}

		private void cABControls_CheckChanged(ABControls abControls, ABControl abControl, string key, bool IsChecked)
		{
			if (key.Equals("SelectAll"))
			{
				// With no table supplied there are no rows to toggle.
				if (thisModel.dtTemplate == null)
				{
					return;
				}
				foreach (DataRow dr in thisModel.dtTemplate.Rows)
				{
					dr["Selected"] = IsChecked;
				}
			}
		}

		private void cDataGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
		{
            // The canvas is cleared first, so a selection with no row leaves it blank.
            cSBViewerCanvas.ClearElements();

            var dr = cDataGrid.SelectedDataRow;
            if (dr == null)
            {
                return;
            }

            Template template;


			// A template stored in the builder pack takes precedence over the one in the data
			// context.
			if (thisModel.BuilderPackHelper.BuilderPackObject.Templates.ContainsKey(DataHelper.Str(dr, "ID")))
			{
				template = new Template();
				// The pack keeps the template as GZip-compressed data, which is expanded and
				// loaded into a new Template.
				template.Load(((ConfigItem)thisModel.BuilderPackHelper.BuilderPackObject.Templates[DataHelper.Str(dr, "ID")]).Data.DecompressGZip());
			}
			else
			{
                template = SBDataContext.GetConfig(CONFIG_TYPE.Template, DataHelper.Str(dr, "ID")) as Template;
			}

			// The bounds start at opposite extremes, so the first loaded element sets all four of
			// them.
			double minLeft = double.MaxValue;
			double minTop = double.MaxValue;
			double bottom = double.MinValue;
			double right = double.MinValue;

			List<UIElement> lstElements = new List<UIElement>();
			foreach (KeyValuePair<string, object> kvp in template.Components)
			{
			    Element element = kvp.Value as Element;
                // An element that loads as null is skipped and does not affect the bounds.
                UIElement uiElement = SBViewHelper.LoadElementByConfig(element, DsnElementMode.Preview);
                if (uiElement != null)
                {
                    IDsnProperty dsnProperty = ((IDsnControl)uiElement).DsnProperty;
                    if (minLeft > dsnProperty.Left)
                    {
                        minLeft = dsnProperty.Left;
                    }
                    if (minTop > dsnProperty.Top)
                    {
                        minTop = dsnProperty.Top;
                    }
                    if (bottom < dsnProperty.Top + dsnProperty.Height)
                    {
                        bottom = dsnProperty.Top + dsnProperty.Height;
                    }
                    if (right < dsnProperty.Left + dsnProperty.Width)
                    {
                        right = dsnProperty.Left + dsnProperty.Width;
                    }
                    
                    lstElements.Add(uiElement);
                }
	        }

            // Each element is placed relative to the smallest left and top. For example, elements
            // at Left 40 and 100 with widths 20 and 50 give minLeft 40 and right 150. They land at
            // x 0 and 60, and the canvas is 110 wide.
            foreach (UIElement uiElement in lstElements)
            {
                IDsnProperty dsnProperty = ((IDsnControl) uiElement).DsnProperty;
                cSBViewerCanvas.AddElement(uiElement, new Point(dsnProperty.Left-minLeft, dsnProperty.Top-minTop));
            }

            // With no loaded elements, right minus minLeft is hugely negative, so the size then
            // rests on MoreMinimum with 0 as its other argument.
            cSBViewerCanvas.Width = MathHelper.MoreMinimum(right-minLeft, 0);
            cSBViewerCanvas.Height = MathHelper.MoreMinimum(bottom-minTop, 0);
		}

		#endregion

		#region [ Property ]

		private ThisModel thisModel
		{
			get
			{
				return (ThisModel)Model;
			}
		}

		#endregion

		#region [ Model ]

		private class ThisModel : ModelBase, IFMenuCommand
		{
			public FMenuItems MenuItems { get; set; }

			public ThisModel()
			{

			}

			public DataTable dtTemplate { get; set; }

            public BuilderPackHelper BuilderPackHelper { get; set; }

			public void LoadData()
			{
				// The localized Lang labels are passed as the aliases for the Name and Description
				// columns.
				DataHelper.Alias(dtTemplate, "Name", Lang.Common_Label_Name);
				DataHelper.Alias(dtTemplate, "Description", Lang.Common_Label_Description);
			}
		}

		#endregion
	}
}
