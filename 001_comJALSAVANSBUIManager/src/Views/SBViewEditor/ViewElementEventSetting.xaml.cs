/*
 * Drives a dialog that sets up a control's event settings: an EVENT dataset, a display method,
 * filter conditions and three severity colors, with a live preview of the control. InitParameters
 * takes the control property and any existing event, then builds the preview element. The
 * InItLoaded handler uses that element, so InitParameters must run first. Choosing a dataset
 * rebuilds the column list, the condition rows and the sample grid. Apply returns a fresh
 * SBPropertyEvent from GetSBEvent, and the list box steps gate which commands are enabled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls.BrushPicker;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Manager.Models;
using static com.JALSAVAN.SB.UI.Common.DataManager;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor
{
  /// <summary>
  /// ViewElementEventSetting.xaml에 대한 상호 작용 논리
  /// </summary>
  public partial class ViewElementEventSetting : View
  {
    /// <summary>
    /// Set in InitParameters from the first parameter; its LoadVisualPreview supplies the preview
    /// element.
    /// </summary>
    private SBControlProperty SBControlProperty;
    /// <summary>
    /// Event being edited, or null for a new one; cleared on load when its dataset is no longer
    /// among the EVENT datasets.
    /// </summary>
    private SBPropertyEvent sbEvent;
    /// <summary>
    /// Preview control shown in cElementPreviewArea; its DisplayMethod and alert color follow the
    /// dialog's inputs.
    /// </summary>
    private FrameworkElement cPreviewElement;

    private ThisModel thisModel { get { return (ThisModel)Model; } }

    #region Model, Init
    /// <summary>
    /// Exposes the commands that the XAML binds to, plus the pick lists that each condition row is
    /// built from.
    /// </summary>
    private class ThisModel : ModelBase
    {
      public CommandBase cmdPre { get; set; }
      public CommandBase cmdNext { get; set; }

      public CommandBase cmdApply { get; set; }
      public CommandBase cmdCancel { get; set; }
      public CommandBase cmdAddDataset { get; set; }
      public CommandBase cmdModifyDataset { get; set; }
      public CommandBase cmdAddCondition { get; set; }
      public CommandBase cmdPreviewData { get; set; }

      public ThisModel() 
      {
        cmdPre = new CommandBase(this, "cmdPre");
        cmdNext = new CommandBase(this, "cmdNext");

        cmdApply = new CommandBase(this, "cmdApply");
        cmdCancel = new CommandBase(this, "cmdCancel");
        cmdAddDataset = new CommandBase(this, "cmdAddDataset");
        cmdModifyDataset = new CommandBase(this, "cmdModifyDataset");
        cmdAddCondition = new CommandBase(this, "cmdAddCondition");
        cmdPreviewData = new CommandBase(this, "cmdPreviewData");

        // Compare methods are loaded once per dialog from the COMPARE_METHOD code list.
        IpCompareMethods = SBDataContext.ToIpList(SBDataContext.GetCodeList("COMPARE_METHOD"));
      }

      /// <summary>
      /// Replaced each time a dataset is selected; when the column map comes back null, the
      /// previous list is kept.
      /// </summary>
      public IpList IpColumnNames { get; set; }
      public IpList IpCompareMethods { get; set; }
    }

    public ViewElementEventSetting()
    {
      InitializeComponent();

      InitThis();
    }

    private void InitThis()
    {
      Model = new ThisModel();
      Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);
      Model.CanExecuteCommand += new ModelBase.CanExecuteCommandHandler(Model_CanExecuteCommand);

      // Selectors and bindings need the view handler, so they are filled in the InItLoaded handler
      // and not in the constructor.
      InItLoaded += new InItLoadedHandler(ViewEventSetting_InItLoaded);
    }
    #endregion

    void ViewEventSetting_InItLoaded(View view, ViewHandler cViewHandler)
    {
      cViewHandler.cABControls.SelectionChanged += new ABControls.SelectionChangedHandler(cABControls_SelectionChanged);
      cViewHandler.cABControls.ValueChangedCommit += new ABControls.ValueChangedCommitHandler(cABControls_ValueChangedCommit);

      // Only datasets of type EVENT are offered, sorted by Name, with Name shown and ID as the
      // value.
      var ipDataset = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Dataset).Select("DatasetType='EVENT'", "Name").ToIpList("Name", "ID");
      cViewHandler.FillSelector("DatasetID", ipDataset);
      cViewHandler.FillSelector("DisplayMethod", Enum.GetNames(typeof(emDisplayMethod)).ToIpList());

      // A stored event whose dataset is not in the list is treated as new, so none of its values
      // are bound.
      if (sbEvent != null && !ipDataset.ContainValue(sbEvent.DatasetID))
        sbEvent = null;

      if (sbEvent != null)
      {
        cViewHandler.cABControls.BindData(sbEvent);

        // Each severity name sets its matching picker; any other name falls to MsgBox개발참조.
        foreach (SeverityColorItem sci in sbEvent.SeverityColorItems)
        {
          if (sci.SeverityName.Equals("Critical"))
          {
            ColorItemCritical.SelectedColor = sci.SeverityColor;
          }
          else if (sci.SeverityName.Equals("Warning"))
          {
            ColorItemWarning.SelectedColor = sci.SeverityColor;
          }
          else if (sci.SeverityName.Equals("Normal"))
          {
            ColorItemNormal.SelectedColor = sci.SeverityColor;
          }
          else
          {
            WindowsHelper.MsgBox개발참조("SeverityColor");
          }
        }
      }

      ((SBBaseControl)cPreviewElement).DisplayMethod = (emDisplayMethod)Enum.Parse(typeof(emDisplayMethod), cViewHandler.cABControls.GetValue("DisplayMethod") as string);

    }

    #region Init/Load
    public override void InitParameters(params object[] parameters)
    {
      // Expects the control property at index 0 and the event at index 1, which may be null.
      SBControlProperty = parameters[0] as SBControlProperty;
      sbEvent = parameters[1] as SBPropertyEvent;

      cPreviewElement = SBControlProperty.LoadVisualPreview() as FrameworkElement;

      IDsnElement ide = (cPreviewElement as IDsnControl);
      ide.DsnProperty.Mode = DsnElementMode.Preview;

      // Binding the alert color to the Critical picker makes the preview's alert effect change as
      // soon as that color is picked.
      if (cPreviewElement is SBBaseControl)
      {
        (cPreviewElement as SBBaseControl).IsAlert = true;
        (cPreviewElement as SBBaseControl).SetBinding(SBBaseControl.AlertEffectColorProperty, new System.Windows.Data.Binding() { Path = new PropertyPath(ColorPickerItem.SelectedColorProperty), Source = ColorItemCritical });
      }

      if (cPreviewElement != null)
      {
        cElementPreviewArea.Content = cPreviewElement;
      }
    }
    #endregion

    #region event
    void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
    {
      if (cb.Equals(thisModel.cmdPre))
      {
        this.cListBox.SelectedIndex -= 1;
      }
      else if (cb.Equals(thisModel.cmdNext))
      {
        this.cListBox.SelectedIndex += 1;
      }
      else if (cb.Equals(thisModel.cmdApply))
      {
        cViewHandler.DialogResult(true, GetSBEvent());
      }
      else if (cb.Equals(thisModel.cmdCancel))
      {
        cViewHandler.DialogResult(false);
      }
      else if (cb.Equals(thisModel.cmdAddDataset))
      {
        // Opens the dataset editor with no ID, then refills the selector only if the dialog
        // returned true.
        var view = PrjFactory.View(PrjFactory.emView.ViewDatasetSetting);

        winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);

        if (win.ShowDialog())
        {
          // Like the initial list, only EVENT datasets, sorted by name.
          var ipDataset = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Dataset).Select("DatasetType='EVENT'", "Name").ToIpList("Name", "ID");

          cViewHandler.FillSelector("DatasetID", ipDataset);
        }
      }
      else if (cb.Equals(thisModel.cmdModifyDataset))
      {
        var datasetID = cViewHandler.Str("DatasetID");
        // Passes the current ID so the same dataset is edited, and reselects it after the refill
        // so the combo box shows it again.
        var view = PrjFactory.View(PrjFactory.emView.ViewDatasetSetting, datasetID);

        winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);

        if (win.ShowDialog())
        {
          var ipDataset = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Dataset).Select("DatasetType='EVENT'", "Name").ToIpList("Name", "ID");

          cViewHandler.FillSelector("DatasetID", ipDataset);

          (cViewHandler.GetElement("DatasetID") as ComboBox).SelectByIpValue(datasetID);
        }
      }
      else if (cb.Equals(thisModel.cmdAddCondition))
      {
        // A new row starts with no column or method chosen; GetSBEvent ignores it until both are
        // set.
        icCondition.Items.Add(ModelCondition.Create(icCondition, thisModel.IpColumnNames, thisModel.IpCompareMethods));
      }
      else if (cb.Equals(thisModel.cmdPreviewData))
      {
        var datasetID = cViewHandler.Str("DatasetID");

        // The preview is built from the current, unapplied inputs, so filters can be tried before
        // Apply.
        var sbevent = GetSBEvent();

        // Sample rows are capped at _ROW_SAMPLE_COUNT, and the event's filters are then applied to
        // that sample.
        var dt = SBDataContext.GetPreviewDataByIDLimited(cViewHandler.Str("DatasetID"), _ROW_SAMPLE_COUNT);

        dt = SBDataContext.GetElementPrivewDataByEvent(dt, DATA_TYPE.Event, sbevent);

        PrjActions.ViewPreviewData(dt);
      }
      else
      {
        // Any command not handled above shows MsgBox준비중.
        WindowsHelper.MsgBox준비중();
      }
    }

    /// <summary>
    /// The list box acts as wizard steps. For example, with 3 items and index 2, Pre is enabled,
    /// Next is disabled, and Apply is enabled only on that last step.
    /// </summary>
    bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
    {
      if (cb.Equals(thisModel.cmdPre))
        return this.cListBox.SelectedIndex > 0;
      else if (cb.Equals(thisModel.cmdNext))
        return this.cListBox.SelectedIndex != this.cListBox.Items.Count - 1;
      else if (cb.Equals(thisModel.cmdApply))
        return this.cListBox.SelectedIndex == this.cListBox.Items.Count - 1;
      else
        return true;
    }

    #endregion

    private void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
    {
      if (key.Equals("DatasetID"))
      {
        // Each dataset change rebuilds the condition rows from the stored event, so edits to rows
        // not yet applied are lost.
        string datasetid = value as string;

        var dtColMap = SBDataContext.GetDatasetDetailColumnMap(datasetid);

        if (dtColMap != null)
        {
          var cols = dtColMap.AsEnumerable().Select(rows => rows.Field<string>("Value"));

          thisModel.IpColumnNames = cols.ToIpList(); 
        }

        icCondition.ItemsClear();

        if (sbEvent != null)
        {
          foreach (var df in sbEvent.DataFiltering)
          {
            ModelCondition x = ModelCondition.Create(icCondition, thisModel.IpColumnNames, thisModel.IpCompareMethods);

            // Rows are only restored when a column list exists. A saved name with no matching
            // column leaves IpColumnName null, which drops that filter on the next Apply.
            if (x.IpColumnNames != null)
            {
              // Columns match on the displayed name and compare methods on the value, the same
              // fields GetSBEvent writes.
              x.IpColumnName = x.IpColumnNames.Where(p => p.Display.Equals(df.Name)).FirstOrDefault();
              x.IpCompareMethod = x.IpCompareMethods.Where(p => p.Value.Equals(df.CompareMethod)).FirstOrDefault();
              x.Text = df.Value.ToString();

              icCondition.Items.Add(x);
            }
          }
        }

        
        // Refreshes the sample grid for the newly selected dataset.
        var dt = SBDataContext.GetPreviewDataByIDLimited(datasetid, _ROW_SAMPLE_COUNT);
        cDataGrid.DataTable = dt; 
      }
    }

    private void cABControls_ValueChangedCommit(ABControls abControls, ABControl abControl, string key, object preValue, object newValue)
    {
      // Updates the preview only for the DisplayMethod field, and only when newValue.Bool() is
      // true.
      if (abControl.model.Field.Equals("DisplayMethod") && newValue.Bool())
      {
        ((SBBaseControl)cPreviewElement).DisplayMethod = (emDisplayMethod)Enum.Parse(typeof(emDisplayMethod), abControls.GetValue("DisplayMethod") as string);
      }
    }

    /// <summary>
    /// Builds a new event from the controls on each call and never changes sbEvent.
    /// </summary>
    private SBPropertyEvent GetSBEvent()
    {
      SBPropertyEvent fe = new SBPropertyEvent();

      fe.DatasetID = cViewHandler.Str("DatasetID");
      fe.Interval = cViewHandler.Int("Interval");
      fe.DisplayMethod = cViewHandler.Str("DisplayMethod");

      foreach (ModelCondition m in icCondition.Items)
      {
        // Rows without a chosen column or compare method are skipped.
        if (m.IpColumnName != null && m.IpCompareMethod != null)
        {
          DataFilter df = new DataFilter();

          // Every filter is joined with And, and no other join is produced.
          df.FilterAndOr = "And";
          df.Name = m.IpColumnName.Display;
          df.Value = m.Text;
          df.CompareMethod = m.IpCompareMethod.Value.ToString();

          // A condition with an empty value is left out even when a column and a method are
          // chosen.
          if (!df.Value.IsNullEmpty())
            fe.DataFiltering.Add(df);
        }
      }

      // All three severities are always written, in the order Critical, Warning, Normal, so the
      // loader's name checks find each one.
      fe.SeverityColorItems.Add(new SeverityColorItem() { SeverityName = "Critical", SeverityColor = ColorItemCritical.SelectedColor });
      fe.SeverityColorItems.Add(new SeverityColorItem() { SeverityName = "Warning", SeverityColor = ColorItemWarning.SelectedColor });
      fe.SeverityColorItems.Add(new SeverityColorItem() { SeverityName = "Normal", SeverityColor = ColorItemNormal.SelectedColor });

      return fe;
    }
  }
}
