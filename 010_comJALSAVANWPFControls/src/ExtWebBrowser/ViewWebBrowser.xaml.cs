namespace com.JALSAVAN.WPF.Controls.ExtWebBrowser
{
    using System.Windows;
    using System.Windows.Controls;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.AppCore.Controls;
    using com.JALSAVAN.WPF.AppCore.Interface;

    /// <summary>
    /// Interaction logic for ViewWebBrowser.xaml
    /// </summary>
    public partial class ViewWebBrowser : com.JALSAVAN.WPF.AppCore.Controls.View
    {
        /// <summary>
        /// Hosts a web page inside a view; the page loads only after the view's InItLoaded fires,
        /// so UrlLink must be set through InitParameters before then.
        /// </summary>
        public ViewWebBrowser()
            : base()
        {
            InitializeComponent();
            InitThis();
        }

        private void InitThis()
        {
            this.InItLoaded += new View.InItLoadedHandler(ViewPreviewData_InItLoaded);
            this.DataContext = this;
        }

        /// <summary>
        /// Occurs when apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The browser is created inside the named Border placeholder rather than in XAML, and
            // PART_WebBrowser stays null until the template is applied.
            WebBrowserOverlay wbo = new WebBrowserOverlay(cWebBrowserPlacemenetTarget);
            this.PART_WebBrowser = wbo.WebBrowser;
        }

        /// <summary>
        /// Views the preview data_ InIt loaded.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="cViewHandler">The c view handler.</param>
        private void ViewPreviewData_InItLoaded(com.JALSAVAN.WPF.AppCore.Controls.View view, com.JALSAVAN.WPF.AppCore.Class.ViewHandler cViewHandler)
        {
            // Runs after OnApplyTemplate has assigned PART_WebBrowser; an empty UrlLink is passed
            // to Navigate unchanged.
            this.PART_WebBrowser.Navigate(this.UrlLink);
        }
        

        #region <<< IView Member >>>

        /// <summary>
        /// Inits the parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override void InitParameters(params object[] parameters)
        {
            // Expects at least two parameters, title then URL; fewer throws
            // IndexOutOfRangeException. A third, if present, becomes the config key.
            this.Title = parameters[0].Str(string.Empty);
            this.UrlLink = parameters[1].Str(string.Empty);

            if (parameters.Length > 2)
                base.ConfigKey = parameters[2].ToString();

        }

        #endregion

        /// <summary>
        /// Gets or sets the PAR T_ web browser.
        /// </summary>
        /// <value>
        /// The PAR T_ web browser.
        /// </value>
        public WebBrowser PART_WebBrowser { get; set; }

        /// <summary>
        /// Gets or sets the URL link.
        /// </summary>
        /// <value>
        /// The URL link.
        /// </value>
        public string UrlLink { get; set; }
    }
}
