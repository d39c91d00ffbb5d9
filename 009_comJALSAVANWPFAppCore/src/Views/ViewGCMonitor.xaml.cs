/*
 * View that lists the objects held in GCManager.ObjectCollection and lets the user trigger a
 * collection or empty the list. Setup waits for the InItLoaded event, which supplies the
 * ViewHandler whose command names drive the buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.AppCore.Views
{
    /// <summary>
    /// ViewGCMonitor.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewGCMonitor : Controls.View
    {
        public ViewGCMonitor()
        {
            InitializeComponent();

            InitThis();
        }

        void InitThis()
        {
            InItLoaded += new InItLoadedHandler(ViewGCMonitor_InItLoaded);
        }

        private void ViewGCMonitor_InItLoaded(Controls.View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            // GCManager is started before the list box is bound to its collection. Items is
            // emptied first, since an ItemsSource cannot be set over directly added items.
            GCManager.Start();

            cListBox.Items.Clear();
            cListBox.ItemsSource = GCManager.ObjectCollection;
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Commands are matched by exact name, and any other name is ignored.
            if(cb.Name.Equals("cmdOK"))
            {
                cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
            else if(cb.Name.Equals("Collect"))
            {
                GCManager.Collect();
            }
            else if (cb.Name.Equals("Clear"))
            {
                GCManager.ObjectCollection.Clear();
            }
        }
    }
}
