/*
 * Holds static chart configuration for DevExpress charts: enums naming styles, palettes and
 * diagram kinds, tables that pair each series type with the diagram it is drawn on, and the list
 * of constant-line kinds. GetDiagram and GetSeriesItem search only the full SeriesTypes table by
 * exact series Type, so a series type must be listed there to be resolved. GetChartPaletteInstance
 * turns a palette enum name into a palette object by reflection, and the two animation helpers put
 * a "None" choice ahead of what a series reports.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::DevExpress.Xpf.Charts;
    using System.Collections.ObjectModel;
    using WPF.AppCore.Class;
    using FactoryHelper = Framework.Utility.FactoryHelper;
    #endregion

    /// <summary>
    /// The tables are public static fields that callers can change. Anything added to SeriesTypes
    /// becomes findable by GetDiagram and GetSeriesItem. The Basic, Radar and Polar subsets are
    /// separate collections that those methods never search.
    /// </summary>
    public static class ChartHelper
    {
        #region Enumarations

        /// <summary>
        /// 2D条形图样式
        /// </summary>
        public enum BarSeries2DModels
        {
            BorderlessSimple,
            BorderlessGradient,
            Flat,
            FlatGlass,
            GlassCylinder,
            Gradient,
            Outset,
            Quasi3D,
            Simple,
            SteelColumn,
            Transparent
        }

        /// <summary>
        /// 图表库样式
        /// </summary>
        public enum ChartPalette
        {
            /// <summary>
            /// Each name must match a DevExpress palette class once "Palette" is appended, because
            /// GetChartPaletteInstance builds the type name from ToString(); Office becomes
            /// OfficePalette, so renaming a member breaks the lookup.
            /// </summary>
            Chameleon,
            DXCharts,
            InAFog,
            NatureColors,
            NorthernLights,
            Office,
            PastelKit,
            TerracottaPie,
            TheTrees
        }

        /// <summary>
        /// 图表类型
        /// </summary>
        public enum ChartType
        {
            Basic,
            /// <summary>
            /// 饼图
            /// </summary>
            Pie,
            Radar,
            Polar,
        }

        public enum DiagramTypes
        {
            XYDiagram2D,
            SimpleDiagram2D,
            RadarDiagram2D,
            PolarDiagram2D,
            /// <summary>
            /// The 3D kinds have no entry in any SeriesTypes table, so GetDiagram never produces a
            /// 3D diagram.
            /// </summary>
            XYDiagram3D,
            SimpleDiagram3D
        }

        public enum Marker2DModel
        {
            Circle,
            Cross,
            Dollar,
            Polygon,
            Ring,
            Square,
            Star,
            Triangle
        }

        /// <summary>
        /// 饼图样式
        /// </summary>
        public enum PieSeries2DModels
        {
            BorderlessFlat,
            Flat,
            Glare,
            Glass,
            Glossy,
            Predefined,
            Simple
        }
        #endregion
        #region Classes

        #endregion

        #region 图表参数

        /// <summary>
        /// 线图类型
        /// </summary>
        public static Collection<SeriesTypeItem> SeriesTypes = new Collection<SeriesTypeItem>()
        {
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(BarSideBySideSeries2D)  ,"Bars"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(BarStackedSeries2D)  ,"Stacked Bars"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(BarFullStackedSeries2D)  ,"Full-Stacked Bars"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(PointSeries2D)  ,"Points"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineSeries2D)  ,"Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineStackedSeries2D)  ,"Stacked Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineFullStackedSeries2D)  ,"Full-Stacked Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineStepSeries2D)  ,"Step Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineScatterSeries2D)  ,"Scatter Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaSeries2D)  ,"Areas"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaStackedSeries2D)  ,"Stacked Areas"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaFullStackedSeries2D)  ,"Full-Stacked Areas"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaStepSeries2D)  ,"Step Areas"),
            new SeriesTypeItem( typeof(SimpleDiagram2D),typeof(PieSeries2D)  ,"Pie"),
            new SeriesTypeItem( typeof(RadarDiagram2D),typeof(RadarAreaSeries2D)  ,"Radar Area"),
            new SeriesTypeItem( typeof(RadarDiagram2D),typeof(RadarLineSeries2D)  ,"Radar Line"),
            new SeriesTypeItem( typeof(RadarDiagram2D),typeof(RadarPointSeries2D)  ,"Radar Point"),
            new SeriesTypeItem( typeof(PolarDiagram2D),typeof(PolarAreaSeries2D)  ,"Polar Area"),
            new SeriesTypeItem( typeof(PolarDiagram2D),typeof(PolarLineSeries2D)  ,"Polar Line"),
            new SeriesTypeItem( typeof(PolarDiagram2D),typeof(PolarPointSeries2D)  ,"Polar Point"),
        };

        /// <summary>
        /// Holds the thirteen XYDiagram2D entries of SeriesTypes in the same order, as separate
        /// instances. GetDiagram and GetSeriesItem never read this list, so any series added here
        /// must also be added to SeriesTypes.
        /// </summary>
        public static Collection<SeriesTypeItem> SeriesTypesBasic = new Collection<SeriesTypeItem>()
        {
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(BarSideBySideSeries2D)  ,"Bars"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(BarStackedSeries2D)  ,"Stacked Bars"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(BarFullStackedSeries2D)  ,"Full-Stacked Bars"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(PointSeries2D)  ,"Points"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineSeries2D)  ,"Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineStackedSeries2D)  ,"Stacked Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineFullStackedSeries2D)  ,"Full-Stacked Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineStepSeries2D)  ,"Step Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(LineScatterSeries2D)  ,"Scatter Lines"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaSeries2D)  ,"Areas"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaStackedSeries2D)  ,"Stacked Areas"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaFullStackedSeries2D)  ,"Full-Stacked Areas"),
            new SeriesTypeItem( typeof(XYDiagram2D),typeof(AreaStepSeries2D)  ,"Step Areas")
        };

        /// <summary>
        /// Copies the three radar entries of SeriesTypes; each is paired with RadarDiagram2D.
        /// </summary>
        public static Collection<SeriesTypeItem> SeriesTypesRadar = new Collection<SeriesTypeItem>()
        {
            new SeriesTypeItem( typeof(RadarDiagram2D),typeof(RadarAreaSeries2D)  ,"Radar Area"),
            new SeriesTypeItem( typeof(RadarDiagram2D),typeof(RadarLineSeries2D)  ,"Radar Line"),
            new SeriesTypeItem( typeof(RadarDiagram2D),typeof(RadarPointSeries2D)  ,"Radar Point")
        };

        /// <summary>
        /// Copies the three polar entries of SeriesTypes; each is paired with PolarDiagram2D.
        /// </summary>
        public static Collection<SeriesTypeItem> SeriesTypesPolar = new Collection<SeriesTypeItem>()
        {
            new SeriesTypeItem( typeof(PolarDiagram2D),typeof(PolarAreaSeries2D)  ,"Polar Area"),
            new SeriesTypeItem( typeof(PolarDiagram2D),typeof(PolarLineSeries2D)  ,"Polar Line"),
            new SeriesTypeItem( typeof(PolarDiagram2D),typeof(PolarPointSeries2D)  ,"Polar Point")
        };

        /// <summary>
        /// 恒线类型
        /// </summary>

        public static Collection<ConstantLineTypeItem> ConstantLineTypes = new Collection<ConstantLineTypeItem>()
        {  

            new ConstantLineTypeItem(typeof(MinLineSettings),"Min"),
            new ConstantLineTypeItem(typeof(MaxLineSettings),"Max"),
            new ConstantLineTypeItem(typeof(AvgLineSettings),"Avg"),
            new ConstantLineTypeItem(typeof(CustomLineSettings),"Custom"),
        };
        #endregion

        #region 获取图表基本资料
        /// <summary>
        /// 获取图表库
        /// </summary>
        /// <param name="palette"></param>
        /// <returns></returns>
        public static Palette GetChartPaletteInstance(ChartPalette palette)
        {
            // Builds the full type name from Palette's namespace, the enum name and the suffix
            // "Palette"; ChartPalette.NatureColors gives "<namespace>.NatureColorsPalette". That
            // name goes to FactoryHelper together with Palette's assembly-qualified name. The cast
            // throws InvalidCastException if the created object is not a Palette.
            Palette obj = (Palette)FactoryHelper.CreateInstance(typeof(Palette).AssemblyQualifiedName, typeof(Palette).Namespace+"."+palette.ToString() + "Palette");
            return obj;
        }

        /// <summary>
        /// 获取点动画类型
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static List<AnimationKind> GetPointAnimation(Series series)
        {
            // A "None" entry with a null kind always sits at index 0, so a picker can offer no
            // animation. The series' predefined point animation kinds follow, in the order the
            // series returns them.
            List<AnimationKind> list = new List<AnimationKind>();
            list.Add(new AnimationKind(null, "None"));
            list.AddRange(series.GetPredefinedPointAnimationKinds());
            return list;
        }

        /// <summary>
        /// 获取图表动画类型
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public static List<AnimationKind> GetSereisAnimation(Series series)
        {
            // Builds the same shape of list as GetPointAnimation, but from the series-level kinds:
            // "None" first, then the predefined ones.
            List<AnimationKind> list = new List<AnimationKind>();
            list.Add(new AnimationKind(null, "None"));
            list.AddRange(series.GetPredefinedSeriesAnimationKinds());
            return list;
        }

        public static Diagram GetDiagram(Type seriesType)
        {
            // Only the first match by exact Type equality counts, so a subclass of a listed series
            // does not match. The caller must pass a type listed in SeriesTypes, since item is
            // used without a null check. For example, typeof(RadarLineSeries2D) finds the
            // RadarDiagram2D entry.
            SeriesTypeItem item = SeriesTypes.Where(p=>p.SeriesType.Equals(seriesType)).FirstOrDefault();
            // Creates a new diagram on every call; the as-cast yields null if the created object
            // is not a Diagram.
            Diagram diagram = TypeHelper.Reflection.GetInstance(item.DiagramType) as Diagram;
            return diagram;
        }

        public static SeriesTypeItem GetSeriesItem(Type seriesType)
        {
            // Returns null when seriesType is not listed, since FirstOrDefault yields null for a
            // reference type. Otherwise it returns the shared table entry itself, so changing it
            // changes SeriesTypes.
            SeriesTypeItem item= SeriesTypes.Where(p => p.SeriesType.Equals(seriesType)).FirstOrDefault();
            return item;
        }
        #endregion

    }

}
