/*
 * Hosts a VLC player inside a WPF content control by showing an Image whose Source is bound to the
 * player's video source. Play first stops any current playback, then builds media from Path and
 * starts it. Dispose only stops playback.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Themes.Language;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media;
using Vlc.DotNet.Core.Medias;
using Vlc.DotNet.Wpf;

namespace com.JALSAVAN.WPF.VlcPlayer
{
    public class VlcMediaElement : ContentControl, IDisposable
    {
        public VlcControl vlcControl { get; private set; }
        public VlcMediaElement()
        {
            this.vlcControl = new VlcControl();
            // Every new element starts at volume 80.
            this.vlcControl.AudioProperties.Volume = 80;

            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            // Because of this binding, the image updates whenever the control's video source
            // changes, with no frame handling here.
            image.SetBinding(System.Windows.Controls.Image.SourceProperty, new Binding { Source = this.vlcControl, Path = new PropertyPath(VlcControl.VideoSourceProperty) });

            Content = image;
        }
        public void Dispose()
        {
            Stop();
        }

        public string Path { get; set; }

        public void Play()
        {
            // Stopping first releases the previous media before a new one is assigned.
            Stop();

            MediaBase media = GetMedia();

            if (media != null)
            {
                vlcControl.Media = media;
                vlcControl.Play();
            }
        }

        public void Stop()
        { 
            if (vlcControl.Media != null)
                vlcControl.Media.Dispose();

            // Checking the state skips Stop on a player that has not started.
            if (vlcControl.IsPlaying || vlcControl.IsPaused || vlcControl.State != States.NothingSpecial)
                vlcControl.Stop();
        }

        private MediaBase GetMedia()
        {
            string path = Path;
            MediaBase media;
            // For example, an existing file path yields PathMedia, while a string that is not an
            // existing file, such as a stream address, yields LocationMedia.
            if (System.IO.File.Exists(path))
            {
                media = new PathMedia(Path);
            }
            else
            {
                media = new LocationMedia(Path);
            } 
            return media;
        }
    }
}
