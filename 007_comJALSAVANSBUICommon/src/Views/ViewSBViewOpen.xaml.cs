/*
 * Dialog view that lists the current user's views with thumbnails and returns the chosen view's
 * ID. Its model loads the list from SBDataContext when created and reloads it whenever the
 * observer reports a view change, and the list box is filled from that same list. OK or a
 * double-click on an item closes the dialog with true and the selected ID; Cancel closes it with
 * false.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media.Effects;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.UI.Common.Views
{
    /// <summary>
    /// ViewSBViewOpen.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewSBViewOpen : com.JALSAVAN.WPF.AppCore.Controls.View
    {
        #region 생성자 및 초기화

        public ViewSBViewOpen()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            // The model must exist before FillSelector, which takes its list.
            Model = new ThisModel();

            cListBox.FillSelector(thisModel.IpViewList);

            cListBox.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(cListBox_MouseDoubleClick);
            InItLoaded += new InItLoadedHandler(ViewSBViewOpen_InItLoaded);
        }

        void ViewSBViewOpen_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, com.JALSAVAN.WPF.AppCore.Class.ViewHandler cViewHandler)
        {
            // Commands are handled only after InItLoaded provides the view handler.
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            // An empty list still opens the dialog, but a message tells the user there are no
            // shared views.
            if (thisModel.IpViewList.Count < 1)
            {
                WindowsHelper.MsgBox("공유된 뷰가 없습니다.");
            }
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                ActCmdOK();
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
        }
        #endregion

        #region 이벤트 처리
        void cListBox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ActCmdOK();
        }
        #endregion

        #region 사용자 함수

        void ActCmdOK()
        {
            // Cast with as, so a selected value that is not a string is returned as null.
            string viewID = cListBox.GetIpValue() as string;
            cViewHandler.DialogResult(true, viewID);
        }
        #endregion




        #region 사용자 property

        ThisModel thisModel
        {
            get
            {
                // Casts Model, which InitThis sets to a ThisModel.
                return (ThisModel)Model;
            }
        }
        #endregion

        #region 내부 class

        class ThisModel : ModelBase
        {
            public ThisModel()
            {
                IpViewList = new IpList();

                LoadSBViewList();
                // Reloads on every view change; Dispose removes this handler with a new delegate,
                // which works because delegates compare by target and method.
                SBDataContext.sbDataContextObserver.ViewChanged += new SBDataContextObserver.ViewChangedHandler(sbDataContextObserver_ViewChanged);
            }

            public override void Dispose()
            {
                // Without this, the observer would keep calling into this model after the dialog
                // is gone.
                SBDataContext.sbDataContextObserver.ViewChanged -= new SBDataContextObserver.ViewChangedHandler(sbDataContextObserver_ViewChanged);
                base.Dispose();
            }

            void sbDataContextObserver_ViewChanged()
            {
                LoadSBViewList();
            }

            void LoadSBViewList()
            {
                // Cleared and refilled in place, so the list passed to FillSelector stays the same
                // object.
                IpViewList.Clear();
                DataTable dt = SBDataContext.GetUserViewList(LoginData.UserID);

                foreach (DataRow dr in dt.Rows)
                {
                    IpWithImage ipwi = new IpWithImage();
                    ipwi.Display = dr.Str("Name");
                    ipwi.Value = dr.Str("ID");

                    // Thumbnails are found by view ID: the ID "V7" gives LocalPath +
                    // "ViewThumb\V7.png".
                    string path = ImageManager.LocalPath + "ViewThumb\\" + dr.Str("ID") + ".png";
                    ipwi.ImageSource = ConvertHelper.PathToImageSource(path, true);

                    IpViewList.Add(ipwi);
                }
            }

            public IpList IpViewList { get; set; }
        }
        #endregion
    }
}
