/*
 * Persists the state of a Slider and of a GridSplitter in absAppInfo.user.Config. Each value is
 * stored under a path made of the control's type name, "UID." plus its Uid, and a value name. Each
 * wrapper restores the stored state when it is constructed and writes the state back on the
 * control's change event: ValueChanged for the slider, DragCompleted for the splitter. In design
 * mode the constructors return before touching the control. Two controls of the same type are told
 * apart only by their Uid, so the Uid values need to be distinct.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class SpecialControls
    {
        /// <summary>
        /// Slider 컨트롤의 값을 멤버십 기능에 전달한다
        /// </summary>
        public class SpcSlider
        {
            Slider slider;
            /// <summary>
            /// Slider 컨트롤의 값을 멤버십 기능에 전달한다
            /// </summary>
            public SpcSlider(Slider slider)
            {
                if (WindowsHelper.IsDesignMode) return;

                this.slider = slider;
                // The handler is attached before Load runs, so a loaded value that differs from
                // the current one raises ValueChanged and is saved back at once.
                this.slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(slider_ValueChanged);
                this.Load(slider);
            }
            void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
            {
                Save(slider);
            }
            /// <summary>
            /// 설정값을 저장한다
            /// </summary>
            void Save(Slider slider)
            {
                // The value is stored as text by concatenating it with an empty string.
                absAppInfo.user.Config.SaveValue(slider.Value + "", new string[] { slider.GetType().Name, "UID." + slider.Uid, "Value" });
            }
            /// <summary>
            ///설정값을 로드한다
            /// </summary>
            void Load(Slider slider)
            {
                string value = absAppInfo.user.Config.GetValue(null, new string[] { slider.GetType().Name, "UID." + slider.Uid, "Value" });
                // When nothing is stored, the slider keeps the value it already has.
                if (value != null)
                {
                    slider.Value = TypeHelper.c.Dbl(value, slider.Value);
                }
            }
        }

        /// <summary>
        /// GridSplitter 컨트롤의 값을 멤버십 기능에 전달한다
        /// </summary>
        public class SpcGridSplitter
        {
            GridSplitter gridSplitter;
            /// <summary>
            /// GridSplitter 컨트롤의 값을 멤버십 기능에 전달한다
            /// </summary>
            public SpcGridSplitter(GridSplitter gridSplitter)
            {
                if (WindowsHelper.IsDesignMode) return;

                this.gridSplitter = gridSplitter;
                this.gridSplitter.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(gridSplitter_DragCompleted);
                Load(gridSplitter);
            }
            void gridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
            {
                Save(gridSplitter);
            }
            /// <summary>
            /// 문자열을 GridLength 타입으로 변경한다
            /// </summary>
            public static GridLength fmGridLength(string value, Boolean IsStarReturn = false)
            {
                // Parses the strings that GridLength.ToString produces in Save. "Auto" becomes
                // Auto and "*" becomes one star. A string with a star after at least one
                // character, such as "2*", goes through TypeHelper.GetNumInStr and becomes a star
                // length. A plain number such as "150" becomes pixels, or stars when IsStarReturn
                // is set. InvariantCulture makes "1.5" parse the same under any regional setting.
                if (value == "Auto") return GridLength.Auto;
                if (value == "*") return new GridLength(1, GridUnitType.Star);
                if (IsStarReturn) return new GridLength(Convert.ToDouble(value, CultureInfo.InvariantCulture), GridUnitType.Star);
                if (value.IndexOf("*") > 0) return new GridLength(Convert.ToDouble(TypeHelper.GetNumInStr(value), CultureInfo.InvariantCulture), GridUnitType.Star);
                return new GridLength(Convert.ToDouble(value, CultureInfo.InvariantCulture), GridUnitType.Pixel);
            }
            /// <summary>
            /// 설정값을 저장한다
            /// </summary>
            public static void Save(GridSplitter gs)
            {
                // The splitter must sit directly in a Grid, with a column on each side, because
                // columns i-1 and i+1 are read. Only a splitter with HorizontalAlignment Stretch,
                // that is one between columns, has its widths saved.
                Grid g = gs.Parent as Grid;
                int i = Grid.GetColumn(gs);
                int j = Grid.GetRow(gs);
                if (gs.HorizontalAlignment == System.Windows.HorizontalAlignment.Stretch)
                {
                    GridLength length1 = g.ColumnDefinitions[i - 1].Width;
                    GridLength length2 = g.ColumnDefinitions[i + 1].Width;
                    absAppInfo.user.Config.SaveValue(length1.ToString(), new string[] { gs.GetType().Name, "UID." + gs.Uid, "Width_1" });
                    absAppInfo.user.Config.SaveValue(length2.ToString(), new string[] { gs.GetType().Name, "UID." + gs.Uid, "Width_2" });
                }
            }
            /// <summary>
            ///설정값을 로드한다
            /// </summary>
            public static void Load(GridSplitter gs)
            {
                Grid g = gs.Parent as Grid;
                int i = Grid.GetColumn(gs);
                int j = Grid.GetRow(gs);
                if (gs.HorizontalAlignment == System.Windows.HorizontalAlignment.Stretch)
                {
                    string v1 = absAppInfo.user.Config.GetValue(null, new string[] { gs.GetType().Name, "UID." + gs.Uid, "Width_1" });
                    string v2 = absAppInfo.user.Config.GetValue(null, new string[] { gs.GetType().Name, "UID." + gs.Uid, "Width_2" });
                    if (v1 == null || v2 == null) 
                    {
                        string v = ABControls.GetTagItemValue(gs, "DefaultWidth");
                        if (v == null) return;
                        string[] vs = v.Split('/');
                        v1 = vs[0];
                        v2 = vs[1];
                    }
                    g.ColumnDefinitions[i - 1].Width = fmGridLength(v1);
                    g.ColumnDefinitions[i + 1].Width = fmGridLength(v2);
                }
            }
        }
    }
}
