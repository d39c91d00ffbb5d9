using System.Windows;

namespace com.JALSAVAN.SB.UI.Manager
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            // Loads the layout from Window1.xaml; must run before touching any element.
            InitializeComponent();
        }
    }
}
