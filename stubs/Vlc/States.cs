// Stand-in for Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media (Vlc.DotNet 1.x): the libvlc media state.
namespace Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media
{
    public enum States
    {
        NothingSpecial
    }
}
