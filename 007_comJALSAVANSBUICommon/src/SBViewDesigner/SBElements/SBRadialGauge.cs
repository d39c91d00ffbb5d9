/*
 * Radial gauge element for the view designer. The constructor creates the gauge body and a portlet
 * frame, passes the base-property clone helper the gauge, and wraps this control, the gauge and
 * the frame in an SB_RadialGauge object. That object becomes both DsnProperty and the DataContext
 * before the base bindings are applied to the gauge.
 */
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Views;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls;
using System.Windows.Threading;
using com.JALSAVAN.SB.Biz;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// 量程图控件
    /// </summary>
    public class SBRadialGauge : SBBaseControl
    {
        /// <summary>
        /// Typed view of DsnProperty. It returns null if DsnProperty holds an object of another
        /// type.
        /// </summary>
        public SB_RadialGauge DsnPropertyEx
        {
            get { return DsnProperty as SB_RadialGauge; }
        }

        #region 主体部分成员变量

        public uRadialGauge cRadialGauge;

        SBPortlet cSBPortlet;

        #endregion 主体部分成员变量

        #region SBRadialGauge

        public SBRadialGauge()
            : base()
        {
            //主体部分

            cRadialGauge = new uRadialGauge();
            BasePropertyClone(cRadialGauge);

            //边框部分
            cSBPortlet = new SBPortlet();

            DsnProperty = new SB_RadialGauge(this, cRadialGauge, cSBPortlet);

            // Bindings inside the control resolve against the property object, which holds the
            // gauge and frame instances.
            this.DataContext = DsnProperty;

            BasePropertyBinding(cRadialGauge);
        }

        #endregion
    }
}
