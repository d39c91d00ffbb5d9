/*
 * Designer property sources that sit between a designer element and the property grid: each nested
 * class takes a base control and a target element, keeps editable values in its own private
 * struct, and calls NotifyPropertyChanged from every setter. The two shape sources bind the
 * element's dependency properties two-way to their own same-named properties with Source set to
 * this, so a grid edit reaches the element and an element change is written back into the struct.
 * DataGridBase instead rebuilds Infragistics styles whenever a brush is set, and pushes the worker
 * data table into the grid on UpdateData. GroupPanel copies its Mode onto every child element it
 * holds.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using Infragistics.Controls.Charts;
using Microsoft.Expression.Controls;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using Infragistics.Windows.DataPresenter;
using System.Windows.Controls.WpfPropertyGrid;
using Infragistics.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    /// <summary>
    /// SBBindingSources 클래스
    /// </summary>
    public class SBBindingSources
    {
        /// <summary>
        /// Shape Object Bind
        /// </summary>
        public class ShapeSource : SBControlProperty
        {
            /// <summary>
            /// Typed as FrameworkElement so that both constructor overloads can store their target
            /// here.
            /// </summary>
            public System.Windows.FrameworkElement cShape;

            /// <summary>
            /// Overload resolution picks this constructor whenever the argument is statically a
            /// Shape, and the other one for any other FrameworkElement. Field initializers run
            /// before the base constructor, so variables already holds its defaults when the
            /// bindings are set. Each binding therefore pushes those defaults onto the shape at
            /// once: for example StrokeThickness 1 and a DimGray Stroke replace whatever the shape
            /// had before.
            /// </summary>
            public ShapeSource(com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements.SBBaseControl sbBaseControl, System.Windows.Shapes.Shape cShape)
                : base(sbBaseControl, cShape)
            {
                this.cShape = cShape;
                // The path string must match a property name on this class exactly. WPF does not
                // throw on a path that fails to resolve; the shape property then simply stays
                // unbound.
                cShape.SetBinding(Shape.FillProperty, new Binding("Fill") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StretchProperty, new Binding("Stretch") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StrokeProperty, new Binding("Stroke") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StrokeThicknessProperty, new Binding("StrokeThickness") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StrokeLineJoinProperty, new Binding("StrokeLineJoin") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StrokeDashCapProperty, new Binding("StrokeDashCap") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StrokeStartLineCapProperty, new Binding("StrokeStartLineCap") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(Shape.StrokeEndLineCapProperty, new Binding("StrokeEndLineCap") { Mode = BindingMode.TwoWay, Source = this });
            }

            /// <summary>
            /// Shape Object Bind
            /// </summary>
            public ShapeSource(com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements.SBBaseControl sbBaseControl, System.Windows.FrameworkElement cShape)
                : base(sbBaseControl, cShape)
            {
                // The element may be any FrameworkElement, but the bindings below use uShape
                // dependency properties, which the element has to support.
                this.cShape = cShape;
                // This overload binds only fill, stretch, stroke and thickness. The join and cap
                // properties still store values and raise notifications, but this constructor
                // connects them to no element property.
                cShape.SetBinding(uShape.FillProperty, new Binding("Fill") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(uShape.StretchProperty, new Binding("Stretch") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(uShape.StrokeProperty, new Binding("Stroke") { Mode = BindingMode.TwoWay, Source = this });
                cShape.SetBinding(uShape.StrokeThicknessProperty, new Binding("StrokeThickness") { Mode = BindingMode.TwoWay, Source = this });
            }

            /// <summary>
            /// Hidden from the grid and ignored by the property system. It replaces the base Data
            /// implementation with plain auto-property storage.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public override SBPropertyData Data { get; set; }

            /// <summary>
            /// The non-default constructor is needed to get real defaults. A plain
            /// default(Variables) would leave Stroke null, StrokeThickness 0 and Stretch at None,
            /// the enum's zero value. Because this is a struct held in a field, the setters below
            /// change its members in place. If it became a property, those member assignments would
            /// not compile.
            /// </summary>
            private Variables variables = new Variables(true);

            /// <summary>
            /// Shown as grid order 100, with the other shape settings following at 101 to 107 in
            /// the same category. The setter stores the value before notifying, so the two-way
            /// binding reads the new value when it updates the shape.
            /// </summary>
            [PropertyOrder(100)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_FillColor")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.Brush Fill
            {
                get
                {
                    return variables.Fill;
                }
                set
                {
                    variables.Fill = value;
                    NotifyPropertyChanged("Fill");
                }
            }

            /// <summary>
            /// Defaults to Stretch.Fill, so the geometry is scaled to the element's size without
            /// keeping its aspect ratio.
            /// </summary>
            [PropertyOrder(101)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_Stretch")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.Stretch Stretch
            {
                get
                {
                    return variables.Stretch;
                }
                set
                {
                    variables.Stretch = value;
                    NotifyPropertyChanged("Stretch");
                }
            }
            [PropertyOrder(102)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeColor")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.Brush Stroke
            {
                get
                {
                    return variables.Stroke;
                }
                set
                {
                    variables.Stroke = value;
                    NotifyPropertyChanged("Stroke");
                }
            }

            /// <summary>
            /// The setter does not check the range itself, so a value set from code is stored and
            /// passed to the shape as it is.
            /// </summary>
            [PropertyOrder(103)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeThickness")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            [Validation("MinValue=0;MaxValue=4095")]
            public double StrokeThickness
            {
                get
                {
                    return variables.StrokeThickness;
                }
                set
                {
                    variables.StrokeThickness = value;
                    NotifyPropertyChanged("StrokeThickness");
                }
            }
            /// <summary>
            /// Miter by default. The join only becomes visible where stroke segments meet at a
            /// corner.
            /// </summary>
            [PropertyOrder(104)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeLineJoin")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineJoin StrokeLineJoin
            {
                get
                {
                    return variables.StrokeLineJoin;
                }
                set
                {
                    variables.StrokeLineJoin = value;
                    NotifyPropertyChanged("StrokeLineJoin");
                }
            }
            /// <summary>
            /// The cap drawn at each dash end. It only shows when the stroke has a dash pattern.
            /// </summary>
            [PropertyOrder(105)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeDashCap")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineCap StrokeDashCap
            {
                get
                {
                    return variables.StrokeDashCap;
                }
                set
                {
                    variables.StrokeDashCap = value;
                    NotifyPropertyChanged("StrokeDashCap");
                }
            }
            /// <summary>
            /// Applies only to the first point of an open figure.
            /// </summary>
            [PropertyOrder(106)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeStartLineCap")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineCap StrokeStartLineCap
            {
                get
                {
                    return variables.StrokeStartLineCap;
                }
                set
                {
                    variables.StrokeStartLineCap = value;
                    NotifyPropertyChanged("StrokeStartLineCap");
                }
            }
            /// <summary>
            /// Applies only to the last point of an open figure.
            /// </summary>
            [PropertyOrder(107)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeEndLineCap")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineCap StrokeEndLineCap
            {
                get
                {
                    return variables.StrokeEndLineCap;
                }
                set
                {
                    variables.StrokeEndLineCap = value;
                    NotifyPropertyChanged("StrokeEndLineCap");
                }
            }

            /// <summary>
            /// These two brushes are plain auto-properties that are hidden from the grid. Nothing
            /// in this class reads them or binds them to the shape.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Media.Brush Background { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Media.Brush BorderBrush { get; set; }

            /// <summary>
            /// Backing values for the bindable properties above. The instance lives in the
            /// variables field, one per source object.
            /// </summary>
            private struct Variables
            {
                internal System.Windows.Media.Brush Fill;
                internal System.Windows.Media.Stretch Stretch;
                internal System.Windows.Media.Brush Stroke;
                internal double StrokeThickness;
                internal System.Windows.Media.PenLineJoin StrokeLineJoin;
                internal System.Windows.Media.PenLineCap StrokeDashCap;
                internal System.Windows.Media.PenLineCap StrokeStartLineCap;
                internal System.Windows.Media.PenLineCap StrokeEndLineCap;

                public Variables(bool p)
                {
                    // A null Fill leaves the interior unpainted, so by default only the stroke
                    // outline is drawn.
                    Fill = null;
                    Stretch = System.Windows.Media.Stretch.Fill;
                    // A new brush is created for each instance, so editing one source's stroke
                    // never touches a brush shared with another source.
                    Stroke = new SolidColorBrush(System.Windows.Media.Colors.DimGray);
                    // One device-independent unit, matching the lower end of the 0 to 4095 range
                    // declared on StrokeThickness.
                    StrokeThickness = 1;
                    StrokeLineJoin = System.Windows.Media.PenLineJoin.Miter;
                    StrokeDashCap = System.Windows.Media.PenLineCap.Flat;
                    StrokeStartLineCap = System.Windows.Media.PenLineCap.Flat;
                    StrokeEndLineCap = System.Windows.Media.PenLineCap.Flat;
                }
            }
        }
        /// <summary>
        /// CompositeContentShape Object Bind
        /// </summary>
        public class CompositeContentShapeSource : SBControlProperty
        {

            /// <summary>
            /// Same pattern as ShapeSource, but the target is a CompositeContentShape and all eight
            /// properties are bound. The target is not kept in a field; after construction it is
            /// reached only through the bindings and the base class. The defaults in variables are
            /// pushed to the shape as each binding attaches.
            /// </summary>
            public CompositeContentShapeSource(com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements.SBBaseControl sbBaseControl, CompositeContentShape shape)
                : base(sbBaseControl, shape)
            {
                // Two-way with Source set to this: a grid edit reaches the shape through
                // NotifyPropertyChanged, and a change made on the shape is written back through
                // the setter.
                shape.SetBinding(CompositeContentShape.FillProperty, new Binding("Fill") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StretchProperty, new Binding("Stretch") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StrokeProperty, new Binding("Stroke") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StrokeThicknessProperty, new Binding("StrokeThickness") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StrokeLineJoinProperty, new Binding("StrokeLineJoin") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StrokeDashCapProperty, new Binding("StrokeDashCap") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StrokeStartLineCapProperty, new Binding("StrokeStartLineCap") { Mode = BindingMode.TwoWay, Source = this });
                shape.SetBinding(CompositeContentShape.StrokeEndLineCapProperty, new Binding("StrokeEndLineCap") { Mode = BindingMode.TwoWay, Source = this });
            }

            /// <summary>
            /// Hidden from the grid and ignored by the property system, as in ShapeSource.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public override SBPropertyData Data { get; set; }

            /// <summary>
            /// Non-default constructor so that the stroke, stretch and thickness defaults apply
            /// instead of zero values.
            /// </summary>
            private Variables variables = new Variables(true);

            /// <summary>
            /// Stores the value and then notifies, so the Fill binding on the shape picks up the
            /// new brush.
            /// </summary>
            [PropertyOrder(100)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_FillColor")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.Brush Fill
            {
                get
                {
                    return variables.Fill;
                }
                set
                {
                    variables.Fill = value;
                    NotifyPropertyChanged("Fill");
                }
            }

            /// <summary>
            /// Defaults to Stretch.Fill, the same as ShapeSource.
            /// </summary>
            [PropertyOrder(101)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_Stretch")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.Stretch Stretch
            {
                get
                {
                    return variables.Stretch;
                }
                set
                {
                    variables.Stretch = value;
                    NotifyPropertyChanged("Stretch");
                }
            }
            /// <summary>
            /// Defaults to a new DimGray brush created for each instance.
            /// </summary>
            [PropertyOrder(102)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeColor")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.Brush Stroke
            {
                get
                {
                    return variables.Stroke;
                }
                set
                {
                    variables.Stroke = value;
                    NotifyPropertyChanged("Stroke");
                }
            }

            /// <summary>
            /// Range 0 to 4095 is declared by the attribute only. The setter stores any double it
            /// receives.
            /// </summary>
            [PropertyOrder(103)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeThickness")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            [Validation("MinValue=0;MaxValue=4095")]
            public double StrokeThickness
            {
                get
                {
                    return variables.StrokeThickness;
                }
                set
                {
                    variables.StrokeThickness = value;
                    NotifyPropertyChanged("StrokeThickness");
                }
            }
            /// <summary>
            /// Miter join by default.
            /// </summary>
            [PropertyOrder(104)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeLineJoin")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineJoin StrokeLineJoin
            {
                get
                {
                    return variables.StrokeLineJoin;
                }
                set
                {
                    variables.StrokeLineJoin = value;
                    NotifyPropertyChanged("StrokeLineJoin");
                }
            }
            /// <summary>
            /// Flat caps by default for dashes and both line ends.
            /// </summary>
            [PropertyOrder(105)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeDashCap")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineCap StrokeDashCap
            {
                get
                {
                    return variables.StrokeDashCap;
                }
                set
                {
                    variables.StrokeDashCap = value;
                    NotifyPropertyChanged("StrokeDashCap");
                }
            }
            /// <summary>
            /// Start cap of open figures.
            /// </summary>
            [PropertyOrder(106)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeStartLineCap")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineCap StrokeStartLineCap
            {
                get
                {
                    return variables.StrokeStartLineCap;
                }
                set
                {
                    variables.StrokeStartLineCap = value;
                    NotifyPropertyChanged("StrokeStartLineCap");
                }
            }
            /// <summary>
            /// End cap of open figures.
            /// </summary>
            [PropertyOrder(107)]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StrokeEndLineCap")]
            [CategoryLoc("Manager_Property_Element_Title_Settings")]
            public System.Windows.Media.PenLineCap StrokeEndLineCap
            {
                get
                {
                    return variables.StrokeEndLineCap;
                }
                set
                {
                    variables.StrokeEndLineCap = value;
                    NotifyPropertyChanged("StrokeEndLineCap");
                }
            }

            /// <summary>
            /// Background, BorderBrush, Margin, Padding and BorderThickness are hidden
            /// auto-properties. None of them is bound to the shape or read anywhere in this class.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Media.Brush Background { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Media.Brush BorderBrush { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Thickness Margin { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Thickness Padding { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Thickness BorderThickness { get; set; }

            /// <summary>
            /// Holds the same eight values and defaults as ShapeSource's struct, kept separately
            /// for this class.
            /// </summary>
            private struct Variables
            {
                internal System.Windows.Media.Brush Fill;
                internal System.Windows.Media.Stretch Stretch;
                internal System.Windows.Media.Brush Stroke;
                internal double StrokeThickness;
                internal System.Windows.Media.PenLineJoin StrokeLineJoin;
                internal System.Windows.Media.PenLineCap StrokeDashCap;
                internal System.Windows.Media.PenLineCap StrokeStartLineCap;
                internal System.Windows.Media.PenLineCap StrokeEndLineCap;

                /// <summary>
                /// Sets the same starting values as ShapeSource: no fill, Stretch.Fill, a DimGray
                /// stroke of width 1, a miter join and flat caps.
                /// </summary>
                public Variables(bool p)
                {
                    Fill = null;
                    Stretch = System.Windows.Media.Stretch.Fill;
                    Stroke = new SolidColorBrush(System.Windows.Media.Colors.DimGray);
                    StrokeThickness = 1;
                    StrokeLineJoin = System.Windows.Media.PenLineJoin.Miter;
                    StrokeDashCap = System.Windows.Media.PenLineCap.Flat;
                    StrokeStartLineCap = System.Windows.Media.PenLineCap.Flat;
                    StrokeEndLineCap = System.Windows.Media.PenLineCap.Flat;
                }
            }
        }
        /// <summary>
        /// uDataGrid Object Bind
        /// </summary>
        public class DataGridBase : SB_Portlet, ISBControlDataSet
        {

            /// <summary>
            /// The grid whose data table and Infragistics styles this source controls.
            /// </summary>
            private uDataGrid cDataGrid;

            /// <summary>
            /// Not initialized at declaration. The constructor fills it from application-level
            /// styles once cDataGrid is known.
            /// </summary>
            private Variables variables;

            /// <summary>
            /// Reads the initial brushes from the theme styles but applies no style here. The grid
            /// keeps its current look until one of the brush properties is set.
            /// </summary>
            public DataGridBase(SBBaseControl baseControl, uDataGrid cDataGrid, SBPortlet cSBPortlet)
                : base(baseControl, cDataGrid, cSBPortlet)
            {
                this.cDataGrid = cDataGrid;
                variables = new Variables(cDataGrid);
                this.ElementDataType = DataManager.DATA_TYPE.General;
                this.PortletVisible = true;
            }

            /// <summary>
            /// Calls the base first, then gives the grid the current worker table. This is the only
            /// place in the class that feeds data to the grid.
            /// </summary>
            public override void UpdateData()
            {
                base.UpdateData();

                // On the first call the grid gets a one-way binding to DataTable on the current
                // ElementWorkerData. Later calls take the else branch.
                if (!BindingOperations.IsDataBound(this.cDataGrid, uDataGrid.DataTableProperty))
                {
                    this.cDataGrid.SetBinding(uDataGrid.DataTableProperty, new Binding("DataTable") { Mode = BindingMode.OneWay, Source = this.ElementWorkerData });
                }
                else
                {
                    // SetCurrentValue keeps the existing binding in place, whereas SetValue would
                    // replace it. Setting null first makes the property actually change, so the
                    // grid reloads even when the same DataTable instance is assigned again. The
                    // second call reads ElementWorkerData afresh, so a replaced worker-data object
                    // still reaches the grid.
                    this.cDataGrid.SetCurrentValue(uDataGrid.DataTableProperty, null);
                    this.cDataGrid.SetCurrentValue(uDataGrid.DataTableProperty, this.ElementWorkerData.DataTable);
                }
            }

            #region Style Setting
           
            /// <summary>
            /// A new Style is built on every call, because a WPF style is sealed once it is in use
            /// and cannot take more setters. The new style is BasedOn the application's implicit
            /// LabelPresenter style, so the theme template is kept and only the two brushes are
            /// overridden. If no such style exists, BasedOn is null and the new style holds just
            /// the two setters.
            /// </summary>
            private void ChangedLabelStyle()
            {
                Style dataPresenterFieldHeaderLabel = new Style(typeof(Infragistics.Windows.DataPresenter.LabelPresenter), System.Windows.Application.Current.Resources[typeof(Infragistics.Windows.DataPresenter.LabelPresenter)] as Style);
                dataPresenterFieldHeaderLabel.Setters.Add(new Setter(Control.BackgroundProperty, this.LabelBackground));
                dataPresenterFieldHeaderLabel.Setters.Add(new Setter(Control.ForegroundProperty, this.LabelForeground));
                // Assigning a new style object makes the header labels pick up the change straight
                // away.
                this.cDataGrid.FieldSettings.LabelPresenterStyle = dataPresenterFieldHeaderLabel;
            }

            /// <summary>
            /// Rebuilds two styles whenever any of the three cell brushes changes. The record cell
            /// area takes the normal and alternate backgrounds, and CellValuePresenter takes the
            /// text foreground. Each style is BasedOn the matching implicit application style.
            /// </summary>
            private void ChangedCellStyle()
            {
                Style dataPresenterRecordCellArea = new Style(typeof(Infragistics.Windows.DataPresenter.DataRecordCellArea), System.Windows.Application.Current.Resources[typeof(Infragistics.Windows.DataPresenter.DataRecordCellArea)] as Style);
                dataPresenterRecordCellArea.Setters.Add(new Setter(Control.BackgroundProperty, this.CellBackground));
                dataPresenterRecordCellArea.Setters.Add(new Setter(Infragistics.Windows.DataPresenter.DataRecordCellArea.BackgroundAlternateProperty, this.CellBackgroundAlternate));
                this.cDataGrid.FieldLayoutSettings.DataRecordCellAreaStyle = dataPresenterRecordCellArea;

                Style dataPresenterRecordCell = new Style(typeof(Infragistics.Windows.DataPresenter.CellValuePresenter), System.Windows.Application.Current.Resources[typeof(Infragistics.Windows.DataPresenter.CellValuePresenter)] as Style);
                dataPresenterRecordCell.Setters.Add(new Setter(Infragistics.Windows.DataPresenter.CellValuePresenter.ForegroundProperty, this.CellForeground));
                // The foreground goes on CellValuePresenter even though its first value was read
                // from the DataRecordCellArea style.
                this.cDataGrid.FieldSettings.CellValuePresenterStyle = dataPresenterRecordCell;
            }
            #endregion

            /// <summary>
            /// Passes straight through to the base. The override exists to make StyleName browsable
            /// and to give it a data-grid style editor in the grid.
            /// </summary>
            [Browsable(true), PropertyEditor(typeof(PropertyEditors.ElementStyle.SBDataGrid))]
            public override string StyleName
            {
                get
                {
                    return base.StyleName;
                }
                set
                {
                    base.StyleName = value;
                }
            }
            
            /// <summary>
            /// Shown as TitleBackground in the grid, while notifications use the CLR name
            /// LabelBackground. The value is stored before ChangedLabelStyle runs, because that
            /// method reads it back through the getter.
            /// </summary>
            [DisplayName("TitleBackground")]
            [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_TitleBgColor")]
            [PropertyOrder(100)]
            public System.Windows.Media.Brush LabelBackground
            {
                get
                {
                    return variables.LabelBackground;
                }
                set
                {
                    variables.LabelBackground = value;
                    NotifyPropertyChanged("LabelBackground");
                    this.ChangedLabelStyle();
                }
            }

            /// <summary>
            /// Shown as TitleForeground. It rebuilds the whole label style, which also carries the
            /// current LabelBackground.
            /// </summary>
            [DisplayName("TitleForeground")]
            [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_TitleFgColor")]
            [PropertyOrder(101)]
            public System.Windows.Media.Brush LabelForeground
            {
                get
                {
                    return variables.LabelForeground;
                }
                set
                {
                    variables.LabelForeground = value;
                    NotifyPropertyChanged("LabelForeground");
                    this.ChangedLabelStyle();
                }
            }

            /// <summary>
            /// Any cell brush change rebuilds both cell styles, and all three brushes are
            /// re-applied from their current values.
            /// </summary>
            [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_CellBgColor")]
            [PropertyOrder(102)]
            public System.Windows.Media.Brush CellBackground
            {
                get
                {
                    return this.variables.CellBackground;
                }
                set
                {
                    this.variables.CellBackground = value;
                    NotifyPropertyChanged("CellBackground");
                    this.ChangedCellStyle();
                }
            }

            /// <summary>
            /// Used for alternating records through the DataRecordCellArea BackgroundAlternate
            /// property.
            /// </summary>
            [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_CellAlterBgColor")]
            [PropertyOrder(103)]
            public System.Windows.Media.Brush CellBackgroundAlternate
            {
                get
                {
                    return this.variables.CellBackgroundAlternate;
                }
                set
                {
                    this.variables.CellBackgroundAlternate = value;
                    NotifyPropertyChanged("CellBackgroundAlternate");
                    this.ChangedCellStyle();
                }
            }

            /// <summary>
            /// Applied to each cell's value presenter, not to the cell area.
            /// </summary>
            [CategoryLoc("Manager_Property_Element_Title_Settings_Brushes")]
            [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_DataGrid_CellFgColor")]
            [PropertyOrder(104)]
            public System.Windows.Media.Brush CellForeground
            {
                get
                {
                    return this.variables.CellForeground;
                }
                set
                {
                    this.variables.CellForeground = value;
                    NotifyPropertyChanged("CellForeground");
                    this.ChangedCellStyle();
                }
            }

            /// <summary>
            /// Foreground and the content alignments are hidden auto-properties. Text colour is
            /// handled by LabelForeground and CellForeground instead.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Media.Brush Foreground { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.VerticalAlignment VerticalContentAlignment { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.HorizontalAlignment HorizontalContentAlignment { get; set; }

            /// <summary>
            /// Holds the five editable brushes and, at construction, takes their first values from
            /// the theme styles.
            /// </summary>
            private struct Variables
            {
                internal System.Windows.Media.Brush LabelBackground;
                internal System.Windows.Media.Brush LabelForeground;
                internal System.Windows.Media.Brush CellBackground;
                internal System.Windows.Media.Brush CellBackgroundAlternate;
                internal System.Windows.Media.Brush CellForeground;


                /// <summary>
                /// Both implicit styles must exist in Application.Current.Resources, because
                /// GetSetterValue reads style.Setters directly with no null check. A setter whose
                /// value is not a Brush gives null through the as cast.
                /// </summary>
                public Variables(uDataGrid cDataGrid)
                {
                    System.Windows.Style fieldHeaderStyle = System.Windows.Application.Current.Resources[typeof(Infragistics.Windows.DataPresenter.LabelPresenter)] as System.Windows.Style;
                    this.LabelBackground = GetSetterValue(fieldHeaderStyle, "Background") as System.Windows.Media.Brush;
                    this.LabelForeground = GetSetterValue(fieldHeaderStyle, "Foreground") as System.Windows.Media.Brush;

                    System.Windows.Style dataRecordCellAreaStyle = System.Windows.Application.Current.Resources[typeof(Infragistics.Windows.DataPresenter.DataRecordCellArea)] as System.Windows.Style;
                    this.CellBackground = GetSetterValue(dataRecordCellAreaStyle, "Background") as System.Windows.Media.Brush;
                    this.CellBackgroundAlternate = GetSetterValue(dataRecordCellAreaStyle, "BackgroundAlternate") as System.Windows.Media.Brush;
                    this.CellForeground = GetSetterValue(dataRecordCellAreaStyle, "Foreground") as System.Windows.Media.Brush;
                }

                /// <summary>
                /// Scans only the style's own setters, in order, and returns the first whose
                /// property name matches. Setters in BasedOn styles and in triggers are not
                /// searched. If no setter matches, the result is null.
                /// </summary>
                private static object GetSetterValue(Style style, string propertyName)
                {
                    foreach (Setter setter in style.Setters)
                    {

                        // The match uses the property Name alone, so a Background setter of any
                        // owner type matches "Background".
                        if (setter.Property.Name.Equals(propertyName))
                        {
                            // A DynamicResource is resolved once, here, from the application
                            // resources, which include merged dictionaries. For example, a setter
                            // Background="{DynamicResource X}" yields whatever is stored under X
                            // at this moment, and later changes to X are not followed. A key that
                            // is missing yields null.
                            if (setter.Value is System.Windows.DynamicResourceExtension)
                            {
                                var extension = (setter.Value as System.Windows.DynamicResourceExtension);
                                return System.Windows.Application.Current.Resources[extension.ResourceKey];
                            }
                            return setter.Value;
                        }
                    }

                    return null;
                }
            }

            /// <summary>
            /// Returns null, so this grid provides no visual from this member.
            /// </summary>
            public System.Windows.Media.Visual LoadVisualDataProperty() { return null; }
        }

        /// <summary>
		/// GroupPanel Object Bind
		/// </summary>
		public class GroupPanel : SB_Portlet
        {
            /// <summary>
            /// Null if the target element does not implement IDsnPanel. A later Mode change then
            /// fails on the GetAllElements call.
            /// </summary>
            private IDsnPanel groupPanel;

            /// <summary>
            /// GroupPanel Object Bind
            /// </summary>
            public GroupPanel(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet) : base(baseControl, targetElement, cSBPortlet)
            {
                this.groupPanel = targetElement as IDsnPanel;
                // Listens to its own change notifications so that a Mode change can be passed down
                // to the children.
                base.PropertyChanged += new PropertyChangedEventHandler(GroupPanel_PropertyChanged);
            }

            /// <summary>
            /// Reacts only to "Mode"; every other property name is ignored. Each child returned by
            /// GetAllElements must be an IDsnElement whose DsnProperty implements
            /// ISBControlProperty. Otherwise the cast or the null result of the as expression
            /// throws partway through the loop.
            /// </summary>
            private void GroupPanel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName.Equals("Mode"))
                {
                    // Only the elements that GetAllElements returns at the moment of the change
                    // are updated. Elements added later keep their own Mode until Mode changes
                    // again.
                    foreach (UIElement item in groupPanel.GetAllElements())
                    {
                        (((IDsnElement)item).DsnProperty as ISBControlProperty).Mode = this.Mode;
                    }
                }
            }


            /// <summary>
            /// Foreground, Padding, the content alignments, Effect, EffectProperty and FontSet are
            /// hidden from the grid as plain auto-properties. Nothing in this class reads them.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Media.Brush Foreground { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.Thickness Padding { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.VerticalAlignment VerticalContentAlignment { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public System.Windows.HorizontalAlignment HorizontalContentAlignment { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public EffectType Effect { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public EffectPropertyBase EffectProperty { get; set; }
            [Browsable(false)]
            [PropertyIgnore(true)]
            public FontSet FontSet { get; set; }

            /// <summary>
            /// The Data, Event and Action overrides replace the base implementations with plain
            /// hidden storage, so none of the three panels is shown for a group panel.
            /// </summary>
            [Browsable(false)]
            [PropertyIgnore(true)]
            public override SBPropertyData Data { get; set; }

            [Browsable(false)]
            [PropertyIgnore(true)]
            public override SBPropertyEvent Event { get; set; }

            [Browsable(false)]
            [PropertyIgnore(true)]
            public override SBPropertyAction Action { get; set; }
        }
    }

}
