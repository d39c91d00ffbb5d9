/*
 * Hosts a designer surface whose single SB_View, built over the design canvas, serves as
 * DataContext and property source. InitControls first clears the surface through CloseView. It
 * then creates the view with the name "New View" and a white background. Dispose also runs
 * CloseView before the base disposal.
 */
using System.Windows.Media;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    #region :: A.Designer ::

    public class SBDesignerView : UIDesigner
    {
        public ISBViewProperty DsnProperty { get; set; }

        /// <summary>
        /// Null when DsnProperty is null, as after CloseView, or when it holds another
        /// ISBViewProperty type.
        /// </summary>
        public SB_View DsnPropertyEx { get { return DsnProperty as SB_View; } }

        public DesignCanvas designCanvas { get { return GetDesignCanvas(); } }

        public SBDesignerView()
        {
            InitControls();
        }

        public override void Dispose()
        {
            CloseView();

            base.Dispose();
        }

        public void InitControls()
        {
            CloseView();

            DsnProperty = new SB_View(designCanvas);
            DataContext = DsnProperty;

            DsnPropertyEx.Name = "New View";
            DsnPropertyEx.Background = new SolidColorBrush(Colors.White);
        }

        public void CloseView()
        {
            RemoveElements(GetAllElements(true), true);

            DsnProperty = null;
        }
    }

    #endregion
}
