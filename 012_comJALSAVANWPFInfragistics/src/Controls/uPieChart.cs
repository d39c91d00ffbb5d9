/*
 * Wraps a templated pie chart that draws a DataTable, taking slice labels and values from two
 * named columns. OnApplyTemplate finds the chart and legend parts, binds them to this control's
 * dependency properties, applies a chart style from a resource dictionary loaded in the
 * constructor, and calls ActCharting, which stores the column names and builds a two-line tooltip.
 * Later DataTable changes reach ActCharting through OnPropertyChanged. When the chart raises
 * Loaded, its visual tree is walked so that each Slice found has its opacity bound to
 * SliceOpacity.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Data;

using Infragistics.Controls.Charts;

using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    [TemplatePart(Name = "PART_PieChart", Type = typeof(XamPieChart))]
    [TemplatePart(Name = "PART_LegendPanel", Type = typeof(OptionsPanel))]
    [TemplatePart(Name = "PART_ItemLegend", Type = typeof(ItemLegend))]
    public class uPieChart : ContentControl
    {
        /// <summary>
        /// Holds the pie chart resources; it is read only in OnApplyTemplate, where its style keyed
        /// by the XamPieChart type is applied to the chart.
        /// </summary>
        readonly ResourceDictionary rdResources;

        public XamPieChart PART_PieChart;
        public ItemLegend PART_ItemLegend { get; set; }
        public OptionsPanel PART_LegendPanel { get; set; }

        string appliyTemplateLegendPanelType;

        public static readonly DependencyProperty KeyColumnProperty;
        public static readonly DependencyProperty DataColumnProperty;
        public static readonly DependencyProperty DataTableProperty;
        public static readonly DependencyProperty LegendPanelTypeProperty;
        public static readonly DependencyProperty LegendVisibilityProperty;
        public static readonly DependencyProperty LegendVerticalAlignmentProperty;
        public static readonly DependencyProperty LegendHorizontalAlignmentProperty;
        public static readonly DependencyProperty LegendMarginProperty;
        public static readonly DependencyProperty SliceOpacityProperty;



        static uPieChart()
        {
            // KeyColumn, DataColumn and DataTable are registered without metadata, so all three
            // start as null.
            KeyColumnProperty = DependencyProperty.Register("KeyColumn", typeof(string), typeof(uPieChart));
            DataColumnProperty = DependencyProperty.Register("DataColumn", typeof(string), typeof(uPieChart));
            DataTableProperty = DependencyProperty.Register("DataTable", typeof(DataTable), typeof(uPieChart));            
            // Legend and slice defaults: ItemLegend mode, visible, placed top-right with a margin
            // of 10 on every side, and fully opaque slices.
            LegendPanelTypeProperty = DependencyProperty.Register("LegendPanelType", typeof(emLegendPanelType), typeof(uPieChart), new PropertyMetadata(emLegendPanelType.None));
            LegendVisibilityProperty = DependencyProperty.Register("LegendVisibility", typeof(Visibility), typeof(uPieChart), new PropertyMetadata(Visibility.Visible));
            LegendVerticalAlignmentProperty = DependencyProperty.Register("LegendVerticalAlignment", typeof(VerticalAlignment), typeof(uPieChart), new PropertyMetadata(VerticalAlignment.Top));
            LegendHorizontalAlignmentProperty = DependencyProperty.Register("LegendHorizontalAlignment", typeof(HorizontalAlignment), typeof(uPieChart), new PropertyMetadata(HorizontalAlignment.Right));
            LegendMarginProperty = DependencyProperty.Register("LegendMargin", typeof(Thickness), typeof(uPieChart), new PropertyMetadata(new Thickness(10)));
            SliceOpacityProperty = DependencyProperty.Register("SliceOpacity", typeof(double), typeof(uPieChart), new PropertyMetadata(1.0));

            // Makes WPF look up a theme style keyed by uPieChart, which supplies the template with
            // the named parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uPieChart), new FrameworkPropertyMetadata(typeof(uPieChart)));
        }

        public uPieChart()
        {
            // The dictionary loads when Source is set, here at construction, so it is ready before
            // any template is applied.
            rdResources = new ResourceDictionary();
            rdResources.Source = new Uri("/com.JALSAVAN.WPF.Infragistics;component/Themes/DataChart/RDPieChart.xaml", UriKind.RelativeOrAbsolute);
            
            InitControls();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();            

            // Parts are looked up by name and cast with as, so a part of another type comes back
            // null.
            PART_PieChart = this.GetTemplateChild("PART_PieChart") as XamPieChart;
            PART_LegendPanel = this.GetTemplateChild("PART_LegendPanel") as OptionsPanel;
            PART_ItemLegend = this.GetTemplateChild("PART_ItemLegend") as ItemLegend;

            // The legend mode is read once per template: None binds the ItemLegend, Option binds
            // the OptionsPanel, and changing LegendPanelType afterwards rebinds nothing until the
            // template is applied again.
            if (LegendPanelType == emLegendPanelType.None)
            {
                // Two-way, so a change made on the legend element itself is written back to
                // LegendVisibility and the other legend properties.
                PART_ItemLegend.SetBinding(ItemLegend.VisibilityProperty, new Binding { Source = this, Path = new PropertyPath("LegendVisibility"), Mode = BindingMode.TwoWay });
                PART_ItemLegend.SetBinding(ItemLegend.VerticalAlignmentProperty, new Binding { Source = this, Path = new PropertyPath("LegendVerticalAlignment"), Mode = BindingMode.TwoWay });
                PART_ItemLegend.SetBinding(ItemLegend.HorizontalAlignmentProperty, new Binding { Source = this, Path = new PropertyPath("LegendHorizontalAlignment"), Mode = BindingMode.TwoWay });
                PART_ItemLegend.SetBinding(ItemLegend.MarginProperty, new Binding { Source = this, Path = new PropertyPath("LegendMargin"), Mode = BindingMode.TwoWay });
            }
            else if (LegendPanelType == emLegendPanelType.Option)
            {
                PART_LegendPanel.SetBinding(OptionsPanel.VisibilityProperty, new Binding { Source = this, Path = new PropertyPath("LegendVisibility"), Mode = BindingMode.TwoWay });
                PART_LegendPanel.SetBinding(OptionsPanel.VerticalAlignmentProperty, new Binding { Source = this, Path = new PropertyPath("LegendVerticalAlignment"), Mode = BindingMode.TwoWay });
                PART_LegendPanel.SetBinding(OptionsPanel.HorizontalAlignmentProperty, new Binding { Source = this, Path = new PropertyPath("LegendHorizontalAlignment"), Mode = BindingMode.TwoWay });
                PART_LegendPanel.SetBinding(OptionsPanel.MarginProperty, new Binding { Source = this, Path = new PropertyPath("LegendMargin"), Mode = BindingMode.TwoWay });
            }

            // DataTable becomes the items source and the two column names become the label and
            // value member paths; with KeyColumn "Region" and DataColumn "Sales", each row's
            // Region value labels its slice and its Sales value is the slice value.
            PART_PieChart.SetBinding(PieChartBase.ItemsSourceProperty, new Binding { Source = this, Path = new PropertyPath("DataTable"), Mode = BindingMode.TwoWay });
            PART_PieChart.SetBinding(PieChartBase.LabelMemberPathProperty, new Binding { Source = this, Path = new PropertyPath("KeyColumn"), Mode = BindingMode.TwoWay });
            PART_PieChart.SetBinding(PieChartBase.ValueMemberPathProperty, new Binding { Source = this, Path = new PropertyPath("DataColumn"), Mode = BindingMode.TwoWay });

            // The chart keeps its current style when the dictionary has no entry under this key or
            // the entry is not a Style.
            var 함수설명 = rdResources[typeof(XamPieChart)] as Style;
            if (함수설명 != null) PART_PieChart.Style = 함수설명;

            // Slice bindings need the chart's rendered tree, so they are made from Loaded rather
            // than here.
            PART_PieChart.Loaded += new RoutedEventHandler(PART_PieChart_Loaded);
            
            // Records, as text, the legend mode in effect when this template was applied.
            appliyTemplateLegendPanelType = LegendPanelType.ToString();

            // Re-runs charting with the current column names, so a DataTable set before the
            // template existed gets its tooltip now that PART_PieChart is available.
            ActCharting(KeyColumn, DataColumn);

        }

        /// <summary>
        /// The only caller of SliceStyleSetting, so slice opacity bindings are made when the chart
        /// loads, not when DataTable changes.
        /// </summary>
        void PART_PieChart_Loaded(object sender, RoutedEventArgs e)
        {
            SliceStyleSetting();
        }

        /// <summary>
        /// Called from the constructor; null matches DataTable's default, so this raises no change
        /// and OnPropertyChanged does nothing.
        /// </summary>
        public void InitControls()
        {
            
            DataTable = null;            

        }

        #region DependencyProperty


        [System.ComponentModel.Category("Extends")]
        public string KeyColumn
        {
            get { return (string)GetValue(KeyColumnProperty); }
            set { SetValue(KeyColumnProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public string DataColumn
        {
            get { return (string)GetValue(DataColumnProperty); }
            set { SetValue(DataColumnProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public DataTable DataTable
        {
            get { return (DataTable)GetValue(DataTableProperty); }
            set { SetValue(DataTableProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public emLegendPanelType LegendPanelType
        {
            get { return (emLegendPanelType)GetValue(LegendPanelTypeProperty); }
            set 
            {
                SetValue(LegendPanelTypeProperty, value); 
            }
        }

        [System.ComponentModel.Category("Extends")]
        public Visibility LegendVisibility
        {
            get { return (Visibility)GetValue(LegendVisibilityProperty); }
            set 
            {
                
                SetValue(LegendVisibilityProperty, value); 
            }
        }

        [System.ComponentModel.Category("Extends")]
        public VerticalAlignment LegendVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(LegendVerticalAlignmentProperty); }
            set { SetValue(LegendVerticalAlignmentProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public HorizontalAlignment LegendHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(LegendHorizontalAlignmentProperty); }
            set { SetValue(LegendHorizontalAlignmentProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public Thickness LegendMargin
        {
            get { return (Thickness)GetValue(LegendMarginProperty); }
            set { SetValue(LegendMarginProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public double SliceOpacity
        {
            get { return (double)GetValue(SliceOpacityProperty); }
            set { SetValue(SliceOpacityProperty, value); }
        }

        #endregion DependencyProperty

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Only DataTable is watched: a null table goes to InitChart and stops, any other table
            // reruns ActCharting with the stored column names. Changing KeyColumn or DataColumn
            // alone does not rebuild the tooltip, though the chart's member path bindings still
            // follow them.
            if (e.Property == DataTableProperty)
            {
                DataTable targetTable = e.NewValue as DataTable;
                if (targetTable == null) { InitChart(); return; }
                ActCharting(KeyColumn, DataColumn);
            }
        }

        #region Public

        /// <summary>
        /// Stores the column names and builds the chart tooltip. With no DataTable it returns
        /// before touching the names; before the template exists it stores the names, which the
        /// OnApplyTemplate bindings pick up later, but skips the tooltip.
        /// </summary>
        public void ActCharting(string categoryLabel, string dataLabel)
        {
            
            InitChart();
            if (DataTable == null) { return; }

            // These writes reach the chart's label and value member paths through the two-way
            // bindings made in OnApplyTemplate.
            KeyColumn = categoryLabel;
            DataColumn = dataLabel;

            if (PART_PieChart == null) { return; }

            // The tooltip is built anew on each call and replaces any earlier one.
            var toolTipPanel = new StackPanel();
            var textblkkey = new TextBlock();
            var textblkValue = new TextBlock();
            toolTipPanel.Children.Add(textblkkey);
            toolTipPanel.Children.Add(textblkValue);
            PART_PieChart.ToolTip = toolTipPanel;

            // The paths resolve against the tooltip's data context; with KeyColumn "Region" and
            // DataColumn "Sales" they read Item.Region and Item.Sales.
            textblkkey.SetBinding(TextBlock.TextProperty, new Binding(string.Format("Item.{0}", KeyColumn)));
            textblkValue.SetBinding(TextBlock.TextProperty, new Binding(string.Format("Item.{0}", DataColumn)));
        }

        #endregion Public

        void SliceStyleSetting()
        {
            // The walk needs the chart's visual tree, so nothing happens before the chart is
            // loaded.
            if (PART_PieChart.IsLoaded == false) { return; }
            var visualTree = UIHelper.GetVisualTree(PART_PieChart);
            SliceStyleSettingRecursive(visualTree);
        }
        /// <summary>
        /// Depth-first walk over the tree from UIHelper.GetVisualTree: a node whose value is a
        /// Slice gets its Opacity bound two-way to SliceOpacity, and children are visited whatever
        /// the parent's type.
        /// </summary>
        void SliceStyleSettingRecursive(IpWithChild visualTree)
        {
            var me = visualTree.Value;

            if (me is Slice)
            {
                ((Slice)me).SetBinding(Slice.OpacityProperty, new Binding { Source = this, Path = new PropertyPath("SliceOpacity"), Mode = System.Windows.Data.BindingMode.TwoWay });
            }

            foreach (IpWithChild child in visualTree.Children)
            {
                SliceStyleSettingRecursive(child);
            }
        }

        #region Enum

        /// <summary>
        /// Read only in OnApplyTemplate to pick which legend part receives the legend bindings.
        /// </summary>
        public enum emLegendPanelType
        {
            None,
            Option

        };

        #endregion Enum

        #region Charting

        private void InitChart()
        {
        
            
        }

        #endregion Charting


    }
}
