using System.Windows;

namespace com.JALSAVAN.SB.UI.Updater
{
    public partial class App : Application
    {

    }
}
