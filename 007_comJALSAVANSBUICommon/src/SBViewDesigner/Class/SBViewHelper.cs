/*
 * Builds the elements of a view-design surface and moves their property values to and from
 * configuration objects. GetComponentList supplies the grouped toolbox entries. A tool name goes
 * through GetNewComponent, which creates the element and fills in a default size, and then through
 * GetNewElement, which writes the size and position into the element's design property object.
 * Saving walks the public, writable properties of a property object by reflection and turns each
 * value into something a PropertyCollection can hold. LoadElementByConfig reverses this: it
 * rebuilds the element from its stored ToolName, restores its values, and recursively loads the
 * children of a panel. Both directions use the same exclusion lists, and the view helpers build,
 * fill, delete and read View configs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Config;
using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.BrushPicker;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using static com.JALSAVAN.WPF.Infragistics.Controls.uDataChart;
using com.JALSAVAN.WPF.DevExpress.Controls;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;




namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    /// <summary>
    /// Stateless helpers shared by the designer, apart from the three public exclusion and type
    /// arrays below, which both the save and the load paths read.
    /// </summary>
    public static class SBViewHelper
    {

        #region Tool Names

        /// <summary>
        /// 콤포넌트 리스트에 추가될 아이템
        /// </summary>
        public class ToolNames
        {
            #region Node Component Tools

            /// <summary>
            /// These strings are the keys of the switch in GetNewComponent and are also stored in
            /// configs as ToolName, so changing a value stops saved elements of that tool from
            /// loading; the toolbox entries in GetComponentList repeat the same text as literals.
            /// </summary>
            public const string Node = @"Node";
            public const string Label = @"Label";
            public const string Header = @"Header";
            public const string Body = @"Body";
            
            public const string Image = @"Image";
            
            public const string Clock = "Clock";
            public const string DigitalCounter = "DigitalCounter";
            public const string Counter = "Counter";
            public const string Ticker = "Ticker";
            public const string EventTicker = "EventTicker";
            public const string WebBrowser = @"WebBrowser";
            public const string MediaElement = @"MediaElement";
            public const string DataGrid = @"DataGrid";
            public const string EventDataGrid = "EventDataGrid";
            public const string DataLabel = "DataLabel";
            public const string DataBox = "DataBox";
            public const string uChart = @"uChart";
            public const string PieChart = @"Pie Chart";
            public const string RadarChart = "Radar Chart";
            public const string PolarChart = "Polar Chart";
            public const string LinearGauge = "Linear Gauge";
            public const string RadialGauge = "Radial Gauge";



            #endregion



            #region Canvas Component Tools

            /// <summary>
            /// Shape tools; Triangle, Pentagon and Star all map to SBPolygon, and Arc, Pie and Ring
            /// all map to SBArc, with a shape type set after construction.
            /// </summary>
            public const string Line = @"Line";
            public const string Triangle = @"Triangle";
            public const string Rectangle = @"Rectangle";
            public const string Pentagon = @"Pentagon";
            public const string Star = @"Star";
            public const string Ellipse = @"Ellipse";
            public const string BlockArrow = "BlockArrow";
            public const string Arc = "Arc";
            public const string Pie = "Pie";
            public const string Ring = "Ring";
            public const string Collout = @"Callout";
            #endregion

            #region Group Component Tools
            /// <summary>
            /// Group tools are handled by GetNewComponent but are not offered by GetComponentList.
            /// </summary>
            public const string GroupElement = @"GroupElement";
            public const string GroupCanvas = @"GroupCanvas";
            public const string GroupStackPanel = @"GroupStackPanel";
            /// <summary>
            /// The value differs from the constant's name, and this value, not the name, is what
            /// must match the stored ToolName.
            /// </summary>
            public const string GroupUniformGrid = @"GroupUniformGrids";
            #endregion


            #region Series Component Tools
            /// <summary>
            /// Series chart tools create SBDataChart with a different SeriesType; none of them
            /// appears in the toolbox list built by GetComponentList.
            /// </summary>
            public const string LineChart = @"Line Chart";
            public const string AreaChart = @"Area Chart";
            public const string ColumnChart = @"Column Chart";
            public const string BarChart = @"Bar Chart";
            




            /// <summary>
            /// Maps to the older SBPieChart, while PieChart maps to SBPieChartv2.
            /// </summary>
            public const string OldPieChart = @"Pie Chart OLD";
            #endregion


            


        }
        #endregion

        #region Members
        /// <summary>
        /// Property names skipped by both SaveInstaceValues and LoadInstanceValues, so a property
        /// listed here is neither written to nor read from a config.
        /// </summary>
        public static string[] ExceptPropertyNames = new string[] {"DependencyObjectType",
                                                                    "IsSealed",
                                                                    "Dispatcher",
                                                                    "element",
                                                                    "Mode"};

        /// <summary>
        /// Compared against PropertyInfo.PropertyType.Name, so any property whose type is named
        /// ImageSource is left out of save and load, whatever its property name.
        /// </summary>
        public static string[] ExceptPropertyTypeNames = new string[] { "ImageSource" };

        /// <summary>
        /// Values of exactly these runtime types are stored as XAML text; on load,
        /// ConvertSettingValueToValue parses any string that begins with '&lt;' and ends with
        /// '&gt;' back into an object.
        /// </summary>
        public static Type[] XamlValueTypes = new Type[]{typeof(LinearGradientBrush), typeof(RadialGradientBrush)};
        #endregion

        #region Component Controlling
        
        /// <summary>
        /// Returns a two-level toolbox tree: four groups (Pointer, Controls, Chart, Shape), each
        /// holding entries whose names must equal a ToolNames constant for GetNewComponent to build
        /// them.
        /// </summary>
        public static IpList GetComponentList()
        {
            // Every entry shares this one icon, loaded once from a pack URI in another assembly.
            ImageSource IconSource = ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/component.png");

            IpList ipList = new IpList();

            // The Arrow and Hand entries have no case in GetNewComponent, so passing them there
            // falls through to the default branch.
            IpWithChildImage Parent = new IpWithChildImage("Pointer");

            Parent.AddChild(new IpWithImage("Arrow", null, IconSource));
            Parent.AddChild(new IpWithImage("Hand", null, IconSource));

            ipList.Add(Parent);

            // Order here is the display order in the toolbox; MediaElement and Callout have cases
            // in GetNewComponent but no entry in this list.
            IpWithChildImage NodeComponents = new IpWithChildImage("Controls");
            NodeComponents.AddChild(new IpWithImage("Node", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("Label", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("Header", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("Body", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("Image", null, IconSource));

            NodeComponents.AddChild(new IpWithImage("Clock", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("Counter", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("DigitalCounter", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("Ticker", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("EventTicker", null, IconSource));
            
            NodeComponents.AddChild(new IpWithImage("WebBrowser", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("DataGrid", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("EventDataGrid", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("DataLabel", null, IconSource));
            NodeComponents.AddChild(new IpWithImage("DataBox", null, IconSource));
            ipList.Add(NodeComponents);

            // Chart group; "Pie Chart" builds SBPieChartv2, and the older series charts are not
            // listed.
            IpWithChildImage SeriesComponents = new IpWithChildImage("Chart");
            SeriesComponents.AddChild(new IpWithImage("uChart", null, IconSource));
            SeriesComponents.AddChild(new IpWithImage("Pie Chart", null, IconSource));
            SeriesComponents.AddChild(new IpWithImage("Radar Chart", null, IconSource));
            SeriesComponents.AddChild(new IpWithImage("Polar Chart", null, IconSource));
            SeriesComponents.AddChild(new IpWithImage("Linear Gauge", null, IconSource));
            SeriesComponents.AddChild(new IpWithImage("Radial Gauge", null, IconSource));
            ipList.Add(SeriesComponents);


            // Shape group; only the tools added here can be picked from the toolbox.
            IpWithChildImage CanvasComponents = new IpWithChildImage("Shape");
            CanvasComponents.AddChild(new IpWithImage("Line", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Triangle", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Rectangle", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Pentagon", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Star", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Ellipse", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("BlockArrow", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Arc", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Pie", null, IconSource));
            CanvasComponents.AddChild(new IpWithImage("Ring", null, IconSource));
            ipList.Add(CanvasComponents);

            return ipList;
        }

        /// <summary>
        /// Factory class for DsnElements.
        /// </summary>
        /// <param name="toolName">name of tool which is registered in SBViewDesigner.TheView_Components</param>
        /// <returns></returns>
        public static UIElement GetNewElement(string toolName, Point point, Size size)
        {
            // Size is passed by ref so that the defaults GetNewComponent picks for small sizes
            // come back here; for example, dropping a Node with size 0×0 returns 100×100, which is
            // then written to Width and Height.
            UIElement element = GetNewComponent(toolName, ref size);
            if (element == null) return null;

            // Position and size go on the design property object rather than on the UIElement, and
            // it is that object that is later saved through GetElementConfig.
            IDsnProperty property = element.ToIDsnControl().DsnProperty;
            property.Width = size.Width;
            property.Height = size.Height;
            property.Left = point.X;
            property.Top = point.Y;

            // A new line gets X2 = 50 so it has a visible length while its Width and Height are
            // NaN. The StyleName change notification that follows is raised once all of these
            // values are set.
            if (property is SB_Line)
            {
                SB_Line line = property as SB_Line;
                line.X2 = 50;
            }
            ((NotifyDependencyObject)property).NotifyPropertyChanged("StyleName");
            return element;
        }

        /// <summary>
        /// Factory class for DsnElements.
        /// </summary>
        /// <param name="toolName">name of tool which is registered in SBViewDesigner.TheView_Components</param>
        /// <returns></returns>
        private static UIElement GetNewComponent(string toolName, ref Size size)
        {
            // Stays null for unknown tool names, and that null is reported after the switch.
            UIElement element = null;

            // Width or Height below 10 counts as "not given" and is replaced with a per-tool
            // default; a size of 10 or more is kept, and a NaN size is kept too, because
            // comparisons with NaN are false.
            switch (toolName)
            {
                #region Group Components
                case ToolNames.GroupElement: element = new SBGroupElement(); break;
                case ToolNames.GroupCanvas: element = new SBGroupCanvas(); break;
                case ToolNames.GroupStackPanel: element = new SBGroupStackPanel(); break;
                case ToolNames.GroupUniformGrid: element = new SBGroupUniformGrid(); break;
                #endregion

                #region Node Components                
                // Example: a drop at size 40×5 keeps width 40 and gets height 100.
                case ToolNames.Node:
                {
                    element = new SBNode();
                    if (size.Width < 10) size.Width = 100;
                    if (size.Height < 10) size.Height = 100;
                    break;
                }
                // Four tools share one SBLabel class and differ only in the property type set on
                // it and in their default sizes.
                case ToolNames.Label:
                case ToolNames.Header:
                case ToolNames.Body:
                case ToolNames.DataLabel:
                    if (toolName.Equals(ToolNames.Label))
                    {
                        element = new SBLabel();
                        (element as SBLabel).SetPropertyType(SBLabel.emPropertyType.Label);

                        // NaN is WPF's automatic size, so a plain Label sizes itself to its
                        // content when no usable size was given.
                        if (size.Width < 10) size.Width = double.NaN;
                        if (size.Height < 10) size.Height = double.NaN;
                    }
                    else if (toolName.Equals(ToolNames.Header))
                    {
                        element = new SBLabel();
                        (element as SBLabel).SetPropertyType(SBLabel.emPropertyType.Header);

                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = double.NaN;
                    }
                    else if (toolName.Equals(ToolNames.Body))
                    {
                        element = new SBLabel();
                        (element as SBLabel).SetPropertyType(SBLabel.emPropertyType.Body);

                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = 200;
                    }
                    else if (toolName.Equals(ToolNames.DataLabel))
                    {
                        element = new SBLabel();
                        (element as SBLabel).SetPropertyType(SBLabel.emPropertyType.DataLabel);

                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = double.NaN;
                    }
                    break;

                // Image defaults to 100×100 when a dimension is below 10.
                case ToolNames.Image: element = new SBImage();
                    if (size.Width < 10) size.Width = 100;
                    if (size.Height < 10) size.Height = 100;
                    break;
                
                case ToolNames.Clock:
                    {
                        element = new SBClock();
                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = 60;
                        break;
                    }
                case ToolNames.DigitalCounter:
                    {
                        element = new SBDigitalCounter();
                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = 60;
                        break;
                    }
                case ToolNames.Counter:
                    {
                        element = new SBCounter();
                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = 60;
                        break;
                    }
                case ToolNames.Ticker:
                    {
                        element = new SBTicker();
                        if (size.Width < 10) size.Width = 400;
                        if (size.Height < 10) size.Height = 60;
                        break;
                    }
                case ToolNames.EventTicker:
                    {
                        element = new SBEventTicker();
                        if (size.Width < 10) size.Width = 400;
                        if (size.Height < 10) size.Height = 60;
                        break;

                    }
                case ToolNames.WebBrowser:
                    {
                        element = new SBWebBrowser();
                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                // Media needs the VLC player libraries, so creation depends on the check below.
                case ToolNames.MediaElement:
                    {
                        // The installed flag is static; a successful check is cached and later
                        // MediaElement drops skip the path lookup.
                        if (com.JALSAVAN.WPF.VlcPlayer.VlcSettings.IsVlcInstalled == false)
                        {
                            com.JALSAVAN.WPF.VlcPlayer.VlcSettings.IsVlcInstalled = com.JALSAVAN.WPF.VlcPlayer.VlcSettings.CheckVlcDllPath(true);

                            // Returns before the common error report at the end, so a missing
                            // player gives no exception popup from this method.
                            if (com.JALSAVAN.WPF.VlcPlayer.VlcSettings.IsVlcInstalled == false) return null;
                        }


                        element = new SBMediaElement();
                        if (size.Width < 10) size.Width = 200;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                case ToolNames.DataGrid:
                    {
                        element = new SBDataGrid();
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                case ToolNames.EventDataGrid:
                    {
                        element = new SBEventDataGrid();
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                case ToolNames.DataBox:
                    {
                        element = new SBDataBox();                        
                        if (size.Width < 10) size.Width = 150;
                        if (size.Height < 10) size.Height = 100;
                        break;
                    }
                case ToolNames.LinearGauge:
                    {
                        element = new SBLinearGauge();
                        if (size.Width < 10) size.Width = 360;
                        if (size.Height < 10) size.Height = 40;
                        break;
                    }
                case ToolNames.RadialGauge:
                    {
                        element = new SBRadialGauge();
                        if (size.Width < 10) size.Width = 160;
                        if (size.Height < 10) size.Height = 160;
                        break;
                    }
                case ToolNames.uChart:
                    {
                        element = new SBuChart();
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                case ToolNames.PieChart:
                    {
                        element = new SBPieChartv2();
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                case ToolNames.RadarChart:
                    {
                        element = new SBRadarChart();
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }
                case ToolNames.PolarChart:
                    {
                        element = new SBPolarChart();
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }



                // Lines ignore the requested size and always use NaN for both dimensions; their
                // extent comes from X2, which GetNewElement sets.
                case ToolNames.Line:
                    {
                        element = new SBLine();
                        size.Width = double.NaN;
                        size.Height = double.NaN;
                        break;
                    }
                // The same SBPolygon class serves three tools, and the shape type chosen here
                // decides which polygon is drawn.
                case ToolNames.Triangle:
                    {
                        element = new SBPolygon();
                        (element as SBPolygon).SetShapeType(SBPolygon.ShapeType.Triangle);
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Rectangle:
                    {
                        element = new SBRectangle();
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Pentagon:
                    {
                        element = new SBPolygon();
                        (element as SBPolygon).SetShapeType(SBPolygon.ShapeType.Pentagon);
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Star:
                    {
                        element = new SBPolygon();
                        (element as SBPolygon).SetShapeType(SBPolygon.ShapeType.Star);
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Collout:
                    {
                        element = new SBCallout();
                        if (size.Width < 10) size.Width = 100;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Ellipse:
                    {
                        element = new SBEllipse();
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.BlockArrow:
                    {
                        element = new SBBlockArrow();
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Arc:
                    {
                        element = new SBArc();
                        (element as SBArc).SetShapeType(SBArc.ShapeType.Arc);
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Pie:
                    {
                        element = new SBArc();
                        (element as SBArc).SetShapeType(SBArc.ShapeType.Pie);
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                case ToolNames.Ring:
                    {
                        element = new SBArc();
                        (element as SBArc).SetShapeType(SBArc.ShapeType.Ring);
                        if (size.Width < 10) size.Width = 50;
                        if (size.Height < 10) size.Height = 50;
                        break;
                    }
                // The four series tools and OldPieChart share one case and one default size of
                // 300×200.
                case ToolNames.LineChart:
                case ToolNames.AreaChart:
                case ToolNames.ColumnChart:
                case ToolNames.BarChart:
                case ToolNames.OldPieChart:
                    {
                        if (toolName.Equals(ToolNames.LineChart))
                        {
                            element = new SBDataChart();
                            (element as SBDataChart).SeriesType = CHART_TYPE.Line;
                        }
                        else if (toolName.Equals(ToolNames.AreaChart))
                        {
                            element = new SBDataChart();
                            (element as SBDataChart).SeriesType = CHART_TYPE.Area;
                        }
                        else if (toolName.Equals(ToolNames.ColumnChart))
                        {
                            element = new SBDataChart();
                            (element as SBDataChart).SeriesType = CHART_TYPE.Column;
                        }
                        else if (toolName.Equals(ToolNames.BarChart))
                        {
                            element = new SBDataChart();
                            (element as SBDataChart).SeriesType = CHART_TYPE.Bar;
                        }
                        else if (toolName.Equals(ToolNames.OldPieChart))
                        {
                            element = new SBPieChart();
                        }

                        // These defaults apply whichever chart branch above created the element.
                        if (size.Width < 10) size.Width = 300;
                        if (size.Height < 10) size.Height = 200;
                        break;
                    }

                #endregion


                // Shows the developer message for a name with no mapping; the null element is then
                // reported again below.
                default:
                    {
                        WindowsHelper.MsgBox개발참조("ToolName에 매핑된 콤포넌트를 찾을 수 없습니다.");
                        break;
                    }

            }
            // The exception is thrown only so that it can be caught and shown through
            // MsgExceptionCatch; the caller still receives null.
            if (element == null)
            {
                try { throw new Exception(Lang.Common_Popup_Exception_NotDev); }
                catch (Exception ex) { WindowsHelper.MsgExceptionCatch(ex, null);}
            }
            return element;
        }
        #endregion

        #region View Proeprty
        //수정되거나 새로 등록된 ViewProperty를 View.Config에 적용시킨다.
        //ViewProperty는 XMLSerializable Class이다.
        //ISBViewProperty 인터페이스 상속관계에 있는 모든 ViewProperty를 Config에 저장한다.
        public static void SetViewConfigByProperty(View config, ISBViewProperty iSBViewProperty)
        {
            // Name and Description are copied explicitly before the reflective pass.
            config.Name = iSBViewProperty.Name;
            config.Description = iSBViewProperty.Description;
            SetConfigByProperty(config, iSBViewProperty);
        }

        //Config 에 Property를 적용시킨다.
        private static void SetConfigByProperty(IConfigItem config, object wrapperProperty)
        {
            
            // Reads a public property named "Properties" by reflection, so this works for any
            // config type exposing one; if the type has none, GetProperty returns null and the
            // GetValue call throws.
            PropertyCollection collection = config.GetType().GetProperty("Properties").GetValue(config, null) as PropertyCollection;
            SaveInstaceValues(wrapperProperty, collection);

        }

        //propert에 저장된 값으로 config의 Porperites 설정
        private static void SaveInstaceValues(object instance, PropertyCollection coll)
        {
            object value,obj;
            // Only public instance properties of the runtime type are considered, so inherited
            // public properties are included.
            PropertyInfo[] ppts = instance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo pInfo in ppts)
            {
                // Read-only properties are skipped, because the load path could not set them back.
                if (pInfo.CanWrite == false) continue;

                //PropertyIgnore 속성만 IsIgnore가 True 일 경우.
                if( pInfo.GetCustomAttributes(true).Where(p => p is PropertyIgnoreAttribute && ((PropertyIgnoreAttribute)p).IsIgnore == true).Count() > 0) continue;
                
                // The type-name and property-name exclusions here match the checks in
                // LoadInstanceValues, which keeps the saved and loaded sets of properties the
                // same.
                if (TypeHelper.ContainsSource(pInfo.PropertyType.Name, ExceptPropertyTypeNames)) continue;
                if (TypeHelper.ContainsSource(pInfo.Name, ExceptPropertyNames)) continue;
 
                // Values are read from the live object at save time; a getter that throws stops
                // the whole save.
                value = pInfo.GetValue(instance, null);   //get property value from wrapper

                obj = ConvertValueToSettingValue(pInfo, value);
                // A null converted value is written only when the key already exists, so an old
                // value is cleared without adding null entries for properties that were never
                // stored.
                if (obj == null) { if (coll.Get(pInfo.Name) != null) coll.Set(pInfo.Name, null); }
                else coll.Set(pInfo.Name, obj);
            }
        }

        /// <summary>
        /// Serializes any object into a fresh collection; ConvertValueToSettingValue calls this
        /// recursively for nested objects and for list items.
        /// </summary>
        public static PropertyCollection GetCollectionSaveValue(object instance)
        {
            PropertyCollection coll = SBDataHelper.Factory.CreatePropertyCollection();
            SaveInstaceValues(instance, coll);
            return coll;
        }

        /// <summary>
        /// The branches are tested in order, and the first match decides the stored form. Specific
        /// brush types come before the generic Brush type check, and the ItemsSource name check
        /// comes before the IList check, so child controls are saved as Element configs and not as
        /// plain lists.
        /// </summary>
        private static object ConvertValueToSettingValue(PropertyInfo pInfo, object value)
        {
            string pName = pInfo.Name;
            // Starts as the raw value, so any branch that does not reassign it stores the value
            // unchanged, including the final fallback after the developer message.
            object resultValue = value;

            //값이 없을 때의 Config Error를 방지하기 위함. AddbleOnValue Update, ImageFileName Update, ItemSource Clear
            if (TypeHelper.IsNullEmpty(value))
            {
                // For an empty value, only Brush-typed properties are replaced, with a transparent
                // brush; any other empty value is stored as it is, and null then removes the key
                // in SaveInstaceValues.
                if (pInfo.PropertyType == typeof(Brush))
                {
                    resultValue = new SolidColorBrush(Colors.Transparent);
                }
            }
            else if (XamlValueTypes.Contains(value.GetType()))
            {
                // Matches only these exact runtime types; subclasses of the gradient brushes would
                // fall through to later branches.
                resultValue = UIHelper.GetXaml(value);
            }
            else if (value is SolidColorBrush)
            {
                // A solid brush becomes a small collection tagged "SolidColorBrush", which
                // ConvertSettingValueToValue recognizes through the Type key.
                SolidColorBrush brush = value as SolidColorBrush;
                PropertyCollection brushSet = new PropertyCollection();
                brushSet.Set("Type", "SolidColorBrush");
                brushSet.Set("Color", brush.Color);
                brushSet.Set("Opacity", brush.Opacity);
                resultValue = brushSet;
            }
            else if (value is ImageBrush)
            {
                ImageBrush brush = value as ImageBrush;
                PropertyCollection brushSet = new PropertyCollection();
                
                // The image path is stored relative to ImageManager.LocalPath so the config does
                // not hold the machine's absolute folder.
                string strSource = brush.ImageSource.ToString();
                string path = ImageManager.LocalPath.Replace("\\", "/");
                // The relative name is everything after the first occurrence of the local path in
                // the source text.
                string fileName = strSource.Substring(strSource.IndexOf(path) + path.Length);

                brushSet.Set("Type", "ImageBrush");
                brushSet.Set("SourceFileName", fileName);
                brushSet.Set("TileMode", brush.TileMode);
                brushSet.Set("Stretch", brush.Stretch);

                brushSet.Set("Opacity", brush.Opacity);
                resultValue = brushSet;
            }
            else if (value is Type)
            {
                // A Type value is stored as namespace and name under the tag "Type", and
                // ConvertSettingValueToValue resolves it again through
                // TypeHelper.Reflection.GetType.
                PropertyCollection TypeSet = SBDataHelper.Factory.CreatePropertyCollection();
                TypeSet.Set("Type", "Type");
                TypeSet.Set("Namespace", (value as Type).Namespace);
                TypeSet.Set("Name", (value as Type).Name);
                resultValue = TypeSet;
            }
            else if (pName.Equals("ItemsSource"))
            {
                // Each child control is saved as a full Element config keyed by its config ID, so
                // two children with the same ID collide here.
                PropertyCollection configSet = SBDataHelper.Factory.CreatePropertyCollection();
                // Assumes the value enumerates IDsnControl objects; an item of another type makes
                // the foreach cast throw.
                foreach (IDsnControl dsn in value as IEnumerable)
                {
                    Element config = SBViewHelper.GetElementConfig(dsn.DsnProperty);
                    configSet.Add(config.ID, config);
                }
                resultValue = configSet;
            }
            else if( pInfo.PropertyType == typeof(string) 
                || pInfo.PropertyType == typeof(double) 
                || pInfo.PropertyType == typeof(int) 
                || pInfo.PropertyType == typeof(bool) 

                || pInfo.PropertyType == typeof(Brush) 
                || pInfo.PropertyType == typeof(Thickness) 
                || pInfo.PropertyType == typeof(FontStretch) 
                || pInfo.PropertyType == typeof(FontStyle) 
                || pInfo.PropertyType == typeof(FontWeight) 
                || pInfo.PropertyType.BaseType == typeof(Enum)
                || pInfo.PropertyType == typeof(Color))
            {
                // Simple values and enums are stored as they are. A Brush-typed property whose
                // value is not a solid, image or gradient brush also ends up here.
                resultValue = value;
            }
            else if (pInfo.PropertyType == typeof(FontFamily))
            {
                // A font family is stored by its Source text.
                resultValue = (value as FontFamily).Source.ToString();
            }

            else if (value is IDsnCustomProperty)
            {
                // Custom property objects are flattened into a nested collection through the same
                // reflective walk.
                resultValue = GetCollectionSaveValue(value);
            }
            else if (value is XmlSerializableBase)
            {
                resultValue = GetCollectionSaveValue(value);
            }
            else if (value is IList)
            {
                // A list becomes a collection keyed "0", "1", "2" and so on in enumeration order,
                // each item saved as its own nested collection.
                PropertyCollection collList = SBDataHelper.Factory.CreatePropertyCollection();
                int idx = 0;
                foreach (object item in (value as IList))
                {
                    PropertyCollection coll = GetCollectionSaveValue(item);
                    collList.Set((idx++).ToString(), coll);
                }
                resultValue = collList;
            }
            else if (value is string || value is PropertyCollection)
            {
                // Strings and collections that did not match an earlier property-type test are
                // kept as they are.
                resultValue = value;
            }
            else if (value is DependencyObject)
            {

                // Any other dependency object is saved by the same reflective walk as its owner.
                resultValue = GetCollectionSaveValue(value);
            }

            else WindowsHelper.MsgBox개발참조(Lang.Common_Popup_NotyetSaving);

            // The result must be storable in a PropertyCollection and readable by
            // ConvertSettingValueToValue on load.
            return resultValue;
        }

        #endregion

        #region Property

        //Element 객체를 만드는 기능
        //벡터디자인에서 Toolbox에서 Drag & Drop으로 Element 객체를 생성할 때도 사용함.
        public static FrameworkElement GetElementByProperty(IDsnProperty DsnProperty, DsnElementMode dsnElementMode)
        {
            //DsnProperty가 고유의 정보를 가지고 있다.
            //DsnProperty.WrappingObject에 없는 기본정의 Dsn속성을 보강해서 Config에 저장한다.

            Element config = GetElementConfig(DsnProperty);
            // Builds a fresh element by saving the property object to an Element config and
            // loading that config again, so the result does not share the original's UIElement.
            return LoadElementByConfig(config, dsnElementMode) as FrameworkElement;
        }

        /// <summary>
        /// Rebuilds an element from a saved config and returns null if the tool name is missing,
        /// the element cannot be created, or restoring the values fails.
        /// </summary>
        public static UIElement LoadElementByConfig(Element config, DsnElementMode mode)
        {
            //Config 에서 Dsn 정보들을 먼저 추출하고,
            Point point = new Point(config.Properties.Get("Left").Dbl(0), config.Properties.Get("Top").Dbl(0));
            // Missing Left and Top default to 0. Missing Width and Height default to NaN, and
            // because NaN is not below 10, GetNewComponent keeps NaN instead of a tool default.
            Size size = new Size(config.Properties.Get("Width").Dbl(double.NaN), config.Properties.Get("Height").Dbl(double.NaN));
            // ToolName decides which class GetNewComponent creates; without it nothing can be
            // built.
            string toolName = config.Properties.Get("ToolName").Str();
            if (toolName.IsNullEmpty())
            {
                WindowsHelper.MsgBox개발참조(null);
                return null;
            }

            //Dsn요소가 되는 UIElement를 가져온 다음.
            UIElement element = GetNewElement(toolName, point, size);
            // A null here covers unknown tools and an unavailable media player.
            if (element == null) return null;
            // Name and Description are set through ISBControlProperty, so every loadable property
            // object must implement that interface, or the as-cast yields null and the assignment
            // throws.
            IDsnProperty dsnProperty = element.ToIDsnControl().DsnProperty;


            //Config 에서 Dsn 정보들을 Element.Dsn.Property에 적용시켜준다.
            (dsnProperty as ISBControlProperty).Name = config.Name;
            (dsnProperty as ISBControlProperty).Description = config.Description;



            // Stored values overwrite the size and position that GetNewElement just set, wherever
            // the config holds them.
            bool result = SetPropertyByConfig(dsnProperty, config);
            if (!result) return null;
            // The design-mode flag is set before children are added, and the children are loaded
            // with the same mode.
            if (element is com.JALSAVAN.WPF.Controls.UIDesigner.IDsnPanel)
            {
                (element as com.JALSAVAN.WPF.Controls.UIDesigner.IDsnPanel).IsDesignMode = (mode == DsnElementMode.Design);

                // ItemsSource is restored here and not by LoadInstanceValues, because
                // ConvertSettingValueToValue turns a stored ItemsSource collection into null so
                // the property is never set there.
                object value = config.Properties.Get("ItemsSource");
                Collection<UIElement> elems = new Collection<UIElement>();
                PropertyCollection itemConfigs = value as PropertyCollection;
                // Entries that are not Element configs, and children that fail to load, are
                // skipped without stopping the other children.
                if (itemConfigs != null)
                foreach (KeyValuePair<string, object> kv in itemConfigs)
                {
                    Element eConfig = kv.Value as Element;
                    if (eConfig == null) continue;
                    // Recursion: a group inside a group is rebuilt in the same way, at any depth.
                    UIElement elem = LoadElementByConfig(eConfig, mode);
                    if (elem != null) (element as com.JALSAVAN.WPF.Controls.UIDesigner.IDsnPanel).AddElement(elem);
                }
            }

            return element;
        }

        //객체간 Properties 값 설정
        private static bool SetPropertyByConfig(object wrapperProperty, IConfigItem config)
        {
            // Any exception during restore is shown to the user and turned into a false result
            // instead of being thrown.
            try
            {
                PropertyCollection collection = config.GetType().GetProperty("Properties").GetValue(config, null) as PropertyCollection;
                LoadInstanceValues(wrapperProperty, collection);        //collection의 값으로 instance의 property update
                return true;
            }
            catch(Exception e)
            {
                // Loading has already been partly applied at this point; values set before the
                // failure stay on the object.
                WindowsHelper.MsgExceptionCatch(e, null);
                return false;
            }



        }



        //instance 의 property값 세팅
        public static object LoadInstanceValues(object instance, PropertyCollection coll)
        {
            // In VIEWER operator mode, restored values are frozen and image brushes use
            // low-quality scaling. These values can no longer be modified after load.
            bool isViewerMode = BackAppManager.GetInstance().OperatorMode == OPERATOR_MODE.VIEWER;

            // StyleName is applied first, before any other property, and the main loop skips it,
            // so its place in the order does not depend on the order in which reflection lists the
            // properties.
            string[] exclusiveValues = new string[] { "StyleName" };
            foreach (string proName in exclusiveValues)
            {
                SetPropertyValueByConfig(instance, proName, coll);
            }

            //instance의 각 Properties 값 설정

            PropertyInfo[] ppts = instance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            // Uses the same filters as SaveInstaceValues (writable, not ignored, not excluded by
            // type or name), so only properties that could have been saved are read back.
            foreach (PropertyInfo pInfo in ppts)
            {
                if (pInfo.CanWrite == false) continue;
                //PropertyIgnore 속성만 IsIgnore가 True 일 경우.
                if (pInfo.GetCustomAttributes(true).Where(p => p is PropertyIgnoreAttribute && ((PropertyIgnoreAttribute)p).IsIgnore == true).Count() > 0) continue;

                if (TypeHelper.ContainsSource(pInfo.PropertyType.Name, ExceptPropertyTypeNames)) continue;
                if (TypeHelper.ContainsSource(pInfo.Name, ExceptPropertyNames)) continue;

                string pName = pInfo.Name;
                // Skips the properties already set from exclusiveValues above.
                if (TypeHelper.ContainSame(exclusiveValues, pName)) continue;

                // A key that is absent or null leaves the instance's current value, such as a
                // constructor default, untouched.
                object value = coll.Get(pName);     //get value from collection 
                if (value != null)
                {
                    // A null conversion result, for example for ItemsSource, also leaves the
                    // property unchanged.
                    object convertedValue = ConvertSettingValueToValue(pInfo, value);
                    if (convertedValue != null)
                    {
                        // In viewer mode, loaded images use low-quality scaling and freezable
                        // values are frozen before assignment, so they cannot be modified
                        // afterwards.
                        if (isViewerMode == true)
                        {
                            if (convertedValue is ImageBrush)
                            {
                                RenderOptions.SetBitmapScalingMode((convertedValue as ImageBrush).ImageSource, BitmapScalingMode.LowQuality);
                            }

                            if (convertedValue is Freezable)
                            {
                                (convertedValue as Freezable).Freeze();
                            }
                        }
                        //convertedValue이 있으면 wrapper의 property 에 set 한다.
                        TypeHelper.PropertyInfo.SetValue(instance, pName, convertedValue);
                    }
                }
            }

            // Returns the same instance it was given, which lets callers create and fill an object
            // in one expression.
            return instance;
        }


        //Config의 Propertices값을 가공하여, Wrapper의 Propertise값으로 셋팅한다.
        private static object ConvertSettingValueToValue(PropertyInfo pInfo, object value)
        {
            // Values that match no branch below, such as numbers or plain strings, are returned
            // unchanged and set directly.
            object resultValue = value;                 //config 에 저장된 원본 그대로 값을 저장하고,

            //XAML 형태의 데이터인지 검사라ㅣ, 특정 컨트롤의 백그라운드 브러시일 경우 해당 브러시로 변환.
            if (value is string && TypeHelper.Left(value.ToString(), 1).Equals("<") && TypeHelper.Right(value.ToString(), 1).Equals(">"))
            {
                // Any string wrapped in angle brackets is parsed as XAML, which restores the
                // gradient brushes saved through XamlValueTypes.
                resultValue = UIHelper.XamlParse(value.ToString());
            }
            else if (value is PropertyCollection)
            {
                // Nested collections are decoded by the target property's type and name first, and
                // only after that by the collection's own Type tag.
                PropertyCollection coll = value as PropertyCollection;

                //pInfo의 값이 PropertyCollection인 경우, 값 그대로 인정
                if (pInfo.PropertyType == typeof(PropertyCollection))
                {
                    // Properties declared as PropertyCollection receive the stored collection
                    // itself.
                    resultValue = coll;
                }
                else if (pInfo.Name.Equals("ItemsSource"))
                {
                    // Returning null here stops LoadInstanceValues from setting ItemsSource;
                    // LoadElementByConfig rebuilds the children instead.
                    resultValue = null;
                }
                else if (pInfo.PropertyType == typeof(Brush))
                {
                    // The Type tag written by ConvertValueToSettingValue picks the brush kind; any
                    // other tag leaves the raw collection as the result.
                    object brushType = coll.Get("Type");
                    if (brushType.Equals("SolidColorBrush"))
                    {
                        // Color is read back through its text form; a missing Opacity defaults to
                        // 1.
                        resultValue = new SolidColorBrush(ConvertHelper.StringToColor(coll.Get("Color").ToString()))
                        { Opacity = coll.Get("Opacity").Dbl(1) };
                    }
                    else if (brushType.Equals("ImageBrush"))
                    {
                        ImageBrush brush = new ImageBrush();

                        // SourceFileName is the path relative to ImageManager.LocalPath, so moving
                        // the image folder only requires LocalPath to change.
                        string sourceFileName = coll.Get("SourceFileName").ToString();

                        // Simple concatenation: LocalPath "C:\img\" plus "Node/a.png" gives
                        // "C:\img\Node/a.png".
                        Uri uri = new Uri(ImageManager.LocalPath + sourceFileName, UriKind.RelativeOrAbsolute);
                        brush.ImageSource = ConvertHelper.PathToImageSource(uri);
                        // TileMode and Stretch are stored as enum values and parsed back by name;
                        // a missing key makes ToString on null throw, which SetPropertyByConfig
                        // catches.
                        brush.TileMode = (TileMode)Enum.Parse(typeof(TileMode), coll.Get("TileMode").ToString());
                        brush.Stretch = (Stretch)Enum.Parse(typeof(Stretch), coll.Get("Stretch").ToString());

                        brush.Opacity = coll.Get("Opacity").Dbl(1);
                        // Applied after TileMode and Stretch are set, so it sees the restored
                        // values.
                        ImagePicker.SetTileMode(brush);
                        resultValue = brush;
                    }
                }
                //pInfo의 값은 클래스 타입일 경우 따로 가공이 필요 함
                else if (coll.Get("Type")!=null )
                {
                    // Only the "Type" tag is decoded here; any other tag shows the developer
                    // message and leaves the raw collection as the result.
                    if (coll.Get("Type").Equals("Type"))
                    {
                        // Resolves the type from the namespace and name stored by
                        // ConvertValueToSettingValue.
                        resultValue = TypeHelper.Reflection.GetType(coll.Get("Namespace").ToString(), coll.Get("Name").ToString());
                    }
                    else WindowsHelper.MsgBox개발참조(null);
                }
                
                else
                {
                       
                    // Generic properties are treated as lists whose first type argument is the
                    // item type, matching the "0", "1", ... collections written for IList values.
                    if (pInfo.PropertyType.IsGenericType)            //인스턴스가 제너릭인 경우 내부에 다시 일관된 인스턴스로 객체화시킨다.
                    {
                        
                        // Only the first generic argument is used, so this fits single-argument
                        // list types.
                        Type t = pInfo.PropertyType.GetGenericArguments()[0];           //해당 base type 을 가져오는 듯
                        IList items = Activator.CreateInstance(pInfo.PropertyType) as IList;
                        foreach (KeyValuePair<string, object> item in value as PropertyCollection)
                        {
                            // Each entry's value is expected to be a PropertyItem.Property whose
                            // Value holds the item's collection.
                            PropertyCollection itemColl = (item.Value as PropertyItem.Property).Value as PropertyCollection;
                            
                            object tempInstance=null;
                            // Abstract item types are resolved by the item type's name, while
                            // single abstract values are resolved by the property's name, so
                            // GetInstance must recognize both kinds of key.
                            if (t.IsAbstract) tempInstance = GetInstance(t.Name, itemColl);
                            else tempInstance = Activator.CreateInstance(t);

                            object itemValue = LoadInstanceValues(tempInstance, itemColl);
                            items.Add(itemValue);
                        }
                        resultValue = items;
                    }
                    else
                    {
                        object instance;
                        // Non-abstract types need a public parameterless constructor for
                        // Activator.CreateInstance.
                        if (pInfo.PropertyType.IsAbstract) instance = GetInstance(pInfo.Name, value);
                        else instance = Activator.CreateInstance(pInfo.PropertyType);
                        // Recursion: the new object is filled by the same reflective load as its
                        // owner.
                        resultValue = LoadInstanceValues(instance, coll);
                    }
                    
                }


                    
            }
            // The caller sets this value only when it is not null.
            return resultValue;

        }

        //ConmfigCollection이 업무 로직 Layer에서 관리되는 Project 에서도 공유하기 때문에 따로 관리
        private static object GetInstance(string propertyName, object value)
        {
            // Creates the concrete object for an abstract property type, choosing the subclass
            // from a value stored inside the saved collection.
            if (propertyName.Equals("EffectProperty"))
            {
                PropertyCollection coll = value as PropertyCollection;
                // The stored EffectType text must match an EffectType member name, or Enum.Parse
                // throws.
                return EffectPropertyBase.GetInstance((EffectType)Enum.Parse(typeof(EffectType), coll.Get("EffectType").ToString()));
            }
            else if (propertyName.Equals("DefaultSeriesSettings") || propertyName.Equals("SeriesSettings"))
            {
                PropertyCollection coll = value as PropertyCollection;
                // SeriesType is read as a nested "Type" collection (Namespace and Name), as
                // written for Type values, and only its Name is used.
                string typeName = ((coll.Get("SeriesType") as PropertyCollection).Get("Name")).ToString();
                return SeriesSettings.GetInstance(typeName);
                
            }
            else if (propertyName.Equals("ConstantLineSettings"))
            {
                PropertyCollection coll = value as PropertyCollection;
                // ConstantLineType is stored as plain text and passed through as given.
                string typeName = (coll.Get("ConstantLineType")).ToString();
                return ConstantLineSettings.GetInstance(typeName);
            }
            // Any other name gets the developer message and a null result.
            WindowsHelper.MsgBox개발참조(propertyName + "GetInstance() 를 구현해야 합니다.");

            return null;
        }
        /// <summary>
        /// Sets a property straight from the stored value, with no conversion, and does nothing
        /// when the key is absent or null.
        /// </summary>
        private static void SetPropertyValueByConfig(object instance, string propertyName, PropertyCollection coll)
        {
            object value = coll.Get(propertyName);
            if (value == null) return;
            TypeHelper.PropertyInfo.SetValue(instance, propertyName, value);
            
        }

        ////new Product(collection) < 해당 생성자 형태
        public static object GetInstaceByPropertyCollection(Type type, PropertyCollection coll)
        {
            // Creates the object through TypeHelper.Reflection and then fills it with
            // LoadInstanceValues.
            object instance = TypeHelper.Reflection.GetInstance(type);
            LoadInstanceValues(instance, coll);
            return instance;
        }
        #endregion

        #region View
        /// <summary>
        /// Returns true only when the user confirms and the View config has been removed; answering
        /// No leaves the config in place.
        /// </summary>
        public static bool ActDeleteView(string viewID, string viewName)
        {
            // The view name is passed along with the confirmation text so the prompt can show
            // which view will be deleted.
            if (WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, viewName, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                SBDataContext.RemoveConfig(CONFIG_TYPE.View, viewID);
                return true;
            }
            return false;
        }
        

        //dsnProperty value가 선언되지 않았을 때 보여주는 default 이미지
        public static string GetDefaultImage(string dsnPropertyName, string category)
        {
            // Returns null in the XAML designer, before the user config or the image list is
            // touched.
            if (WindowsHelper.IsDesignMode) return null;    //ViewModel 만들때 반환값 무시하기 위해

            //최근 선택 이미지는 별도로 config 에 저장관리 LastSelectedImage
            string imageName = absAppInfo.user.Config.GetValue(null, "LastSelectedImage", dsnPropertyName);
            // A last selected image stored for this property name takes precedence over the stock
            // default.
            if (imageName != null)
            {
                return imageName;
            }

            // Falls back to the first common image in the "Node" category; if there is none, the
            // result is null.
            ImageListItem defaultImage = SBDataContext.GetImageList(ImageHelper.IMAGE_TYPE.Common).Where(p => p.Category.Equals("Node")).FirstOrDefault();
            if (defaultImage == null) return null;
            // Returns "Category\Filename"; for example, category Node and file a.png give
            // "Node\a.png".
            return defaultImage.Category + "\\" + defaultImage.Filename;
        }
        #endregion

        #region Element
        
        //CreateNew와 Default는 이전에 저장된 기록이 없으면 빈 애들 생성해주면 되는데
        //Modify부분은 이전에 저장해놓은 값들을 로딩해서 셋팅해줘야된다.
        public static View GetViewConfigExceptNew(string viewID)
        {
            // Existing views get their header fields from the store; new views get a fresh header.
            View config;
            // For an existing ID, only the listing fields are copied and Properties starts empty,
            // so stored property values must be loaded separately.
            if (SBDataContext.IsContainObject(CONFIG_TYPE.View, viewID))
            {
                // The dictionary indexer throws if any of the eight keys read below is missing.
                Dictionary<string, string> dic = ConfigDBManager.GetObjectListItem(CONFIG_TYPE.View, viewID);
                config = new View()
                {
                    ID = dic["ID"],
                    Version = dic["Version"],
                    Name = dic["Name"],
                    Description = dic["Description"],
                    Creator = dic["Creator"],
                    CreateDate = dic["CreateDate"],
                    Updater = dic["Updater"],
                    UpdateDate = dic["UpdateDate"],

                    Properties = SBDataHelper.Factory.CreatePropertyCollection(),
                }; 
            }
            else
            {
                // A new view has no ID yet; only Creator, CreateDate and an empty Properties
                // collection are set.
                config = new View()
                {
                    Creator = LoginData.UserID,
                    CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    Properties = SBDataHelper.Factory.CreatePropertyCollection()
                }; 
            }
            // Returns a config with a non-null Properties collection in both cases, so
            // SetConfigByProperty can write into it.
            return config;
        }
        //저장소에 저장된 값으로 Collection 의 Value 세팅
        public static void SetViewPropertyByConfig(ISBViewProperty iSBViewProperty, View config)
        {
            // The header fields are copied directly, and the reflective load below then fills the
            // remaining properties from config.Properties.
            iSBViewProperty.ID = config.ID;
            iSBViewProperty.Name = config.Name;
            iSBViewProperty.Description = config.Description;
            iSBViewProperty.Creator = config.Creator;
            // The boolean result is discarded; a failure shows up only through the message shown
            // by SetPropertyByConfig.
            SetPropertyByConfig(iSBViewProperty, config);
        }


        /// <summary>
        /// Turns one design property object into an Element config; ConvertValueToSettingValue also
        /// calls this for each child listed in ItemsSource.
        /// </summary>
        public static Element GetElementConfig(IDsnProperty dsnProperty)
        {

            var eConfig = new Element();
            // Records the runtime type name of the property object as ComponentType.
            eConfig.ComponentType = dsnProperty.GetType().Name;
            if (dsnProperty is ISBControlProperty)
            {
                ISBControlProperty controlProperty = (dsnProperty as ISBControlProperty);
                eConfig.Name = controlProperty.Name;
                eConfig.Description = controlProperty.Description;
            }
            // The reflective save also stores ToolName, Left, Top, Width and Height when the
            // property object exposes them, and LoadElementByConfig needs them to rebuild the
            // element.
            SetConfigByProperty(eConfig, dsnProperty);
            return eConfig;
        }

        #endregion
    }
}
