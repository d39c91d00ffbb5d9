/*
 * Code-behind for a test page whose constructor only loads its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace com.JALSAVAN.WPF.DevExpress
{
    public partial class TestPage : Page
    {
        public TestPage()
        {
            InitializeComponent();
        }
    }
}
