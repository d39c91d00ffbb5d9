/*
 * Property-grid editors for the view designer. Two dialog editors copy the current value into a
 * fresh instance of its type and edit that copy in an OK/Cancel winWindow, assigning it back only
 * on OK. The inline editors build a ComboBox through a FrameworkElementFactory inside a
 * DataTemplate. PropertyEditorIpList fills its ComboBox from the property's ItemsSouceAttribute
 * once loaded, EventSounds from the event sound list, and PropertyEditorOfStyle from the style
 * list that ElementStyleResource returns. The nested ElementStyle subclasses only choose which
 * style keys each designer element offers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Shapes;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Converters;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls.Controls;
using System.Windows.Controls.WpfPropertyGrid;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public class PropertyEditors
    {
        public class ProperiesSettings : ShowDialogEditorExt
        {
            public override void ShowDialog(PropertyItemValue propertyValue, IInputElement commandSource)
            {
                // Returns without a dialog when there is no value, the value is null or the
                // property is read-only.
                if (propertyValue == null || propertyValue.Value == null || propertyValue.ParentProperty.IsReadOnly) return;

                object test = propertyValue.ParentProperty.Component;
                // The dialog works on a new instance of the value's runtime type, filled by
                // TypeHelper.PropertyInfo.Copy, so edits do not reach the value the grid holds.
                object properiesSetting = TypeHelper.CreateInstance(propertyValue.Value.GetType());
                TypeHelper.PropertyInfo.Copy(propertyValue.Value, properiesSetting);

                Views.ViewPropertySettings view = new Views.ViewPropertySettings();
                view.InitParameters(new[] { properiesSetting });

                winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);
                if (win.ShowDialog())
                {
                    // Only OK replaces the value; Cancel discards the copy.
                    propertyValue.Value = properiesSetting;
                }
            }
        }
        public class CollectionSettings : ShowDialogEditorExt
        {
            public override void ShowDialog(PropertyItemValue propertyValue, IInputElement commandSource)
            {
                if (propertyValue.ParentProperty.IsReadOnly) return;

                PropertyItem property = propertyValue.ParentProperty;
                // The items and generator come from the property's attributes and reach the view
                // after the copy, in the order copy, items, generator.
                IEnumerable itemsSource = property.GetAttribute<ItemsSouceAttribute>().ItemsSource;
                object generator = property.GetAttribute<GeneratorAttribute>().Generator;
                object collectionSetting = TypeHelper.CreateInstance(propertyValue.Value.GetType());
                TypeHelper.PropertyInfo.Copy(propertyValue.Value, collectionSetting);

                Views.ViewCollectionSettings view = new Views.ViewCollectionSettings();
                view.InitParameters(new object[] { collectionSetting, itemsSource, generator });

                winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);
                if (win.ShowDialog())
                {
                    propertyValue.Value = collectionSetting;
                }
            }
        }
        public class PropertyEditorIpList : PropertyEditor
        {
            public PropertyEditorIpList()
            {
                // The inline template is a single ComboBox; the factory builds a new one for each
                // use of the template.
                DataTemplate template = new DataTemplate();

                FrameworkElementFactory comboBoxFactory = new FrameworkElementFactory(typeof(ComboBox));
                // Items are matched through their Value member and shown through their Display
                // member.
                comboBoxFactory.SetValue(ComboBox.SelectedValuePathProperty, "Value");
                comboBoxFactory.SetValue(ComboBox.DisplayMemberPathProperty, "Display");
                // SelectedValue is bound OneTime, so it sets the initial choice only. SelectedItem
                // is bound TwoWay, so picking an item writes it back to Value through the
                // converter.
                comboBoxFactory.SetBinding(ComboBox.SelectedValueProperty, new System.Windows.Data.Binding("Value") { Mode = BindingMode.OneTime, Converter = new ConvItemParisConvertBackValue() });
                comboBoxFactory.SetBinding(ComboBox.SelectedItemProperty, new System.Windows.Data.Binding("Value") { Mode = BindingMode.TwoWay, Converter = new ConvItemParisConvertBackValue() });
                // The items depend on the property's attribute, which is known only per ComboBox,
                // so they are assigned when each ComboBox loads.
                comboBoxFactory.AddHandler(ComboBox.LoadedEvent, new RoutedEventHandler(ComboBoxLoaded));

                template.VisualTree = comboBoxFactory;
                this.InlineTemplate = template;
            }

            private void ComboBoxLoaded(object sender, RoutedEventArgs e)
            {
                ComboBox comboBox = sender as ComboBox;
                // Unhooks itself so the items are assigned only on the first Loaded, not each time
                // the ComboBox is loaded again.
                comboBox.Loaded -= new RoutedEventHandler(ComboBoxLoaded);

                // The ComboBox's DataContext is the grid's PropertyItemValue, which leads to the
                // property and its attributes.
                var value = ((ComboBox)sender).DataContext as PropertyItemValue;
                PropertyItem property = value.ParentProperty;

                ItemsSouceAttribute itemsSource = property.GetAttribute<ItemsSouceAttribute>();
                // Without an ItemsSouceAttribute the ComboBox stays empty.
                if (itemsSource != null)
                    comboBox.SetValue(ComboBox.ItemsSourceProperty, itemsSource.ItemsSource);
            }
        }
        public class EventSounds : PropertyEditor
        {
            public EventSounds() : base()
            {
                DataTemplate template = new DataTemplate();
                FrameworkElementFactory comboBoxFactory = new FrameworkElementFactory(typeof(ComboBox));

                // Every ComboBox built from this template shares the same SBEventSoundList object
                // as its ItemsSource.
                comboBoxFactory.SetValue(ComboBox.ItemsSourceProperty, Class.SBEventSound.SBEventSoundList);
                // No SelectedValuePath is set, so the selected item itself is written to Value.
                comboBoxFactory.SetBinding(ComboBox.SelectedValueProperty, new System.Windows.Data.Binding("Value") { Mode = BindingMode.TwoWay });

                template.VisualTree = comboBoxFactory;

                this.InlineTemplate = template;
            }
        }

        public class ElementStyle
        {
            #region PropertyEditor
            public class PropertyEditorOfStyle : PropertyEditor
            {
                public PropertyEditorOfStyle()
                {
                    // Uses the concrete type's name both as the type name and as the only style
                    // key.
                    base.InlineTemplate = GetDataTemplate(GetType().Name, new string[] { GetType().Name });
                }

                /// <summary>
                /// The type name still comes from GetType(), not from the keys. For example,
                /// SBHeader passes "SBLabel" and "uLabel", which gives GetDataTemplate("SBHeader",
                /// ["SBLabel", "uLabel"]).
                /// </summary>
                public PropertyEditorOfStyle(params string[] styleKeys)
                {
                    base.InlineTemplate = GetDataTemplate(GetType().Name, styleKeys);
                }

                public static DataTemplate GetDataTemplate(string typeName, string[] styleKeys)
                {
                    DataTemplate template = new DataTemplate();
                    FrameworkElementFactory comboBoxFactory = new FrameworkElementFactory(typeof(ComboBox));

                    // GetStyleList runs once, when the template is built, and not each time a
                    // ComboBox is shown.
                    comboBoxFactory.SetValue(ComboBox.ItemsSourceProperty, SBViewDesigner.ElementStyle.ElementStyleResource.GetStyleList(typeName, styleKeys));
                    comboBoxFactory.SetBinding(ComboBox.SelectedValueProperty, new System.Windows.Data.Binding("Value") { Mode = BindingMode.TwoWay });

                    template.VisualTree = comboBoxFactory;

                    return template;
                }
            }
            #endregion

            #region ElementStyle
            /// <summary>
            /// Each subclass below fixes the style keys offered for one designer element. Several
            /// share keys: SBHeader, SBBody and SBDataLabel reuse those of SBLabel, and the four
            /// chart editors from SBuChart on all pass "uChartControl".
            /// </summary>
            public class SBPortlet : PropertyEditorOfStyle
            {
                public SBPortlet() : base("SBPortlet", "uPortlet"){ }
            }
            public class SBLabel : PropertyEditorOfStyle
            {
                public SBLabel() : base("SBLabel", "uLabel") { }
            }
            public class SBHeader : PropertyEditorOfStyle
            {
                public SBHeader() : base("SBLabel", "uLabel") { }
            }
            public class SBBody : PropertyEditorOfStyle
            {
                public SBBody() : base("SBLabel", "uLabel") { }
            }
            public class SBDataLabel : PropertyEditorOfStyle
            {
                public SBDataLabel() : base("SBLabel", "uLabel") { }
            }
            public class SBClock : PropertyEditorOfStyle
            {
                public SBClock() : base("SBClock", "uClock") { }
            }
            public class SBDigitalCounter : PropertyEditorOfStyle
            {
                public SBDigitalCounter() : base("SBDigitalCounter", "uDigitalCounter") { }
            }
            public class SBCounter : PropertyEditorOfStyle
            {
                public SBCounter() : base("SBCounter", "uDigitalCounterV2") { }
            }
            public class SBTicker : PropertyEditorOfStyle
            {
                public SBTicker() : base("SBTicker", "uTicker") { }
            }
        
            public class SBEventTicker : PropertyEditorOfStyle
            {
                public SBEventTicker() : base("SBEventTicker", "uTicker") { }
            }

            public class SBDataGrid : PropertyEditorOfStyle
            {
                public SBDataGrid() : base("SBDataGrid", "uDataGrid") { }
            }
            public class SBEventDataGrid : PropertyEditorOfStyle
            {
                public SBEventDataGrid() : base("SBEventDataGrid", "uEventDataGrid") { }
            }
            public class SBDataBox : PropertyEditorOfStyle
            {
                public SBDataBox() : base("SBDataBox", "uDataBox") { }
            }
            public class SBLinearGauge : PropertyEditorOfStyle
            {
                public SBLinearGauge() : base("SBLinearGauge", "uLinearGauge") { }
            }
            public class SBRadialGauge : PropertyEditorOfStyle
            {
                public SBRadialGauge() : base("SBRadialGauge", "uRadialGauge") { }
            }
            public class SBDataChart : PropertyEditorOfStyle
            {
                public SBDataChart() : base("SBDataChart", "uDataChart") { }
            }
            public class SBPieChart : PropertyEditorOfStyle
            {
                public SBPieChart() : base("SBPieChart", "uPieChart") { }
            }
            /// <summary>
            /// SBImage, SBLine and SBMediaElement pass "Image", "Line" and "MediaElement" as the
            /// second key, without the u prefix the others use.
            /// </summary>
            public class SBImage : PropertyEditorOfStyle
            {
                public SBImage() : base("SBImage", "Image") { }
            }
            public class SBLine : PropertyEditorOfStyle
            {
                public SBLine() : base("SBLine", "Line") { }
            }
            public class SBNode : PropertyEditorOfStyle
            {
                public SBNode() : base("SBNode", "uNode") { }
            }
            public class SBWebBrowser : PropertyEditorOfStyle
            {
                public SBWebBrowser() : base("SBWebBrowser", "uWebBrowser") { }
            }
            public class SBMediaElement : PropertyEditorOfStyle
            {
                public SBMediaElement() : base("SBMediaElement", "MediaElement") { }
            }
            public class SBuChart : PropertyEditorOfStyle
            {
                public SBuChart() : base("SBuChart", "uChartControl") { }
            }
            public class SBPieChartv2 : PropertyEditorOfStyle
            {
                public SBPieChartv2() : base("SBPieChartv2", "uChartControl") { }
            }
            public class SBRadarChart : PropertyEditorOfStyle
            {
                public SBRadarChart() : base("SBRadarChart", "uChartControl") { }
            }
            public class SBPolarChart : PropertyEditorOfStyle
            {
                public SBPolarChart() : base("SBPolarChart", "uChartControl") { }
            }
            /// <summary>
            /// The shape editors from here to the end pair their own name with a u-prefixed key.
            /// </summary>
            public class SBRectangle : PropertyEditorOfStyle
            {
                public SBRectangle() : base("SBRectangle", "uRectangle") { }
            }
            public class SBEllipse : PropertyEditorOfStyle
            {
                public SBEllipse() : base("SBEllipse", "uEllipse") { }
            }
            public class SBPolygon : PropertyEditorOfStyle
            {
                public SBPolygon() : base("SBPolygon", "uPolygon") { }
            }
            public class SBBlockArrow : PropertyEditorOfStyle
            {
                public SBBlockArrow() : base("SBBlockArrow", "uBlockArrow") { }
            }
            public class SBArc : PropertyEditorOfStyle
            {
                public SBArc() : base("SBArc", "uArc") { }
            }
            #endregion

        }
    }
}
