// Stand-in for Vlc.DotNet.Core.Medias (Vlc.DotNet 1.x): the media types. They hold nothing; no media is opened.
using System;

namespace Vlc.DotNet.Core.Medias
{
    public abstract class MediaBase : IDisposable
    {
        public void Dispose() { }
    }

    public class PathMedia : MediaBase
    {
        public PathMedia(string path) { }
    }

    public class LocationMedia : MediaBase
    {
        public LocationMedia(string location) { }
    }
}
