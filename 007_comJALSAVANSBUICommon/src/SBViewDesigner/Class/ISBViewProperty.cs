/*
 * Declares view-level settings for a designed view: identifying and authoring text, an event sound
 * reference, size, and a background given as a brush or as an image with a layout.
 */
using com.JALSAVAN.WPF.Controls.UIDesigner;
using System;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public interface ISBViewProperty
    {
        string ID { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Creator { get; set; }
        string EventSound { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        System.Windows.Media.Brush Background { get; set; }        
        String BackgroundImage { get; set; }
        ImageLayout BackgroundImageLayout { get; set; }
    }    
}
