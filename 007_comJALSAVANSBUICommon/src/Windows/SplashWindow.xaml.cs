/*
 * Splash window that takes its title from the product information and its icon from the
 * application icon once its XAML content is initialized.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Interop;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.UI.Common.Windows
{
	public partial class SplashWindow : Window
	{
        public SplashWindow()
        {
            InitializeComponent();

            Title = ProductInfo.ProductTitle;
            Icon = SystemHelper.GetApplicationIcon();
        }
	}
}
