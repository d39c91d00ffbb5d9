// Stand-in for Vlc.DotNet.Wpf.VlcControl (Vlc.DotNet 1.x): a plain WPF control that plays nothing
// and never sets its VideoSource.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media;
using Vlc.DotNet.Core.Medias;

namespace Vlc.DotNet.Wpf
{
    public class VlcControl : Control
    {
        public static readonly DependencyProperty VideoSourceProperty =
            DependencyProperty.Register("VideoSource", typeof(ImageSource), typeof(VlcControl));

        public VlcAudioProperties AudioProperties { get; } = new VlcAudioProperties();
        public MediaBase Media { get; set; }
        public bool IsPlaying => false;
        public bool IsPaused => false;
        public States State => States.NothingSpecial;

        public void Play() { }
        public void Stop() { }
    }
}
