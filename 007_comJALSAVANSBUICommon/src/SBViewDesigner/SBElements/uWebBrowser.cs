/*
 * Wraps a WPF WebBrowser taken from the control template and navigates it to the URL held in a
 * small model that serves as DataContext. Navigation is tried when the template is applied, when
 * the URL changes and when the browser becomes visible. It is skipped while the browser is
 * missing, hidden, busy with an earlier load or already showing that URL. The IsBusy flag is set
 * before each Navigate call and cleared on LoadCompleted or on failure, so only one navigation
 * runs at a time, and a completed load writes the final address back into the model.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.AppCore.Class;
using System.ComponentModel;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class uWebBrowser : ContentControl, IDisposable
    {
        static uWebBrowser()
        {
            // Ties the control to a default style keyed by its own type, which must supply
            // PART_WebBrowser.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uWebBrowser), new FrameworkPropertyMetadata(typeof(uWebBrowser)));
        }

        public uWebBrowser()
        {
            thisModel = new ThisModel();
            // The model is the DataContext so the template can bind to its URL and IsDesignMode.
            DataContext = thisModel;
            thisModel.PropertyChanged += new PropertyChangedEventHandler(thisModel_PropertyChanged);
        }

        public void Dispose()
        {
            DisposeHelper.RecursiveDispose(PART_WebBrowser);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a WebBrowser named PART_WebBrowser, since event handlers
            // are attached to it right away.
            PART_WebBrowser = this.GetTemplateChild("PART_WebBrowser") as WebBrowser;
            PART_WebBrowser.IsVisibleChanged += new DependencyPropertyChangedEventHandler(PART_WebBrowser_IsVisibleChanged);
            PART_WebBrowser.LoadCompleted += new System.Windows.Navigation.LoadCompletedEventHandler(PART_WebBrowser_LoadCompleted);

            // Loads a URL that was set before the template existed.
            Navigate();
        }

        void PART_WebBrowser_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A navigation that was skipped while hidden is retried once the browser's Visibility
            // is Visible.
            if (PART_WebBrowser.Visibility == Visibility.Visible)
            {
                Navigate();
            }
        }

        void thisModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("URL"))
            {
                Navigate();
            }
        }

        void Navigate()
        {
            // The last test compares against Source.OriginalString, so a URL equal to the address
            // already shown is not reloaded.
            if (PART_WebBrowser == null || PART_WebBrowser.Visibility != Visibility.Visible 
                || IsBusy
                || (PART_WebBrowser.Source != null && thisModel.URL.Equals(PART_WebBrowser.Source.OriginalString)))
            {
                return;
            }
            Uri uri = null;
            try
            {
                if (thisModel.URL.ToLower().IndexOf("http") < 0)
                {
                    uri = new Uri("http://" + thisModel.URL);
                }
                else
                {
                    uri = new Uri(thisModel.URL);
                }
            }
            catch
            {
            }

            try
            {
                // IsBusy stays set until LoadCompleted, which blocks further navigations until
                // then.
                IsBusy = true;
                PART_WebBrowser.Navigate(uri);
            }
            catch
            {
                // A failed navigation never reports LoadCompleted, so the flag is cleared here.
                IsBusy = false;
            }
        }

        void PART_WebBrowser_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            if (!TypeHelper.IsNullEmpty(PART_WebBrowser.Source))
            {
                // Writes the loaded address back; if this raises a URL change, Navigate returns
                // early because IsBusy is still set and the URL now equals Source.
                thisModel.URL = PART_WebBrowser.Source.OriginalString;
            }
            // A load with no source (an unparsable URL navigates to a blank page) ends the busy
            // state too, so later URL changes still navigate.
            IsBusy = false;
        }

        public WebBrowser PART_WebBrowser { get; set; }
        public ThisModel thisModel { get; set; }
        bool IsBusy = false;


        public class ThisModel : ModelBase
        {
            public bool IsDesignMode
            {
                get { return variables.IsDesignMode; }
                set { variables.IsDesignMode = value; NotifyPropertyChanged("IsDesignMode"); }
            }

            public string URL
            {
                get { return variables.URL; }
                set { variables.URL = value; NotifyPropertyChanged("URL"); }
            }
            private Variables variables = new Variables(true);

            struct Variables
            {
                internal bool IsDesignMode;
                internal string URL;

                public Variables(bool p)
                {
                    IsDesignMode = false;
                    URL = "http://";
                }
            }
        }
    }
}
