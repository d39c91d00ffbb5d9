/*
 * Header control with Title, Message and Mode dependency properties, all shown in the Extends
 * designer category, and a default style looked up by its own type. SetWindow builds a
 * Models.ModelWindowTooltab for a given window and makes it the DataContext, so template bindings
 * resolve against that model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class uViewHeader : Control
    {
        /// <summary>
        /// Mode is registered without a default value, so it starts as the enum's first member,
        /// None.
        /// </summary>
        public enum emMode { None, Normal, Close, CloseMinimize, CloseMaximize }
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty MessageProperty;
        public static readonly DependencyProperty ModeProperty;

        [System.ComponentModel.Category("Extends")]
        public String Title
        {
            get { return (String)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public String Message
        {
            get { return (String)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        [System.ComponentModel.Category("Extends")]
        public emMode Mode
        {
            get { return (emMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }
        static uViewHeader()
        {
            TitleProperty = DependencyProperty.Register("Title", typeof(String), typeof(uViewHeader));
            MessageProperty = DependencyProperty.Register("Message", typeof(String), typeof(uViewHeader));
            ModeProperty = DependencyProperty.Register("Mode", typeof(emMode), typeof(uViewHeader));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uViewHeader), new FrameworkPropertyMetadata(typeof(uViewHeader)));
        }
        public uViewHeader()
        {
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(uViewHeader_DataContextChanged);
        }

        void uViewHeader_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            
        }
        public void SetWindow(Window win) 
        {
            // Model is a plain property without change notification, so bindings follow
            // DataContext, which is set right after it. Calling SetWindow again replaces both.
            this.Model = new Models.ModelWindowTooltab(win);
            this.DataContext = this.Model;
        }
        public Models.ModelWindowTooltab Model { get; set; }
    }
}
