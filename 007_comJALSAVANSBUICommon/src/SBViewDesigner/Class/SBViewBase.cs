/*
 * Holds the editable properties of a designer view (name, description, sound, size and background)
 * and keeps the view's element in step with them. The constructor links the element's Width and
 * Height to this object's properties through DsnBinding. For a DesignCanvas it also links the
 * background colour and image, and then it listens to its own PropertyChanged. Every property
 * stores its value in one private Variables struct and raises a change notification under its own
 * name. The handler turns a BackgroundImage file name into BackgroundImageSource and applies
 * BackgroundImageLayout to the canvas image brush.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public abstract class SBViewBase : NotifyDependencyObject, ISBViewProperty, System.IDisposable
    {
        /// <summary>
        /// The element this object describes; Browsable(false) and PropertyIgnore(true) keep it out
        /// of the property grid.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public FrameworkElement el;
        /// <summary>
        /// Backing store for every property that raises change notifications; ID is a separate
        /// auto-property and is not kept here.
        /// </summary>
        struct Variables
        {
            internal string Name;
            internal string Description;
            internal string Creator;
            internal string EventSound;

            internal double Width;
            internal double Height;

            internal Brush Background;
            internal string BackgroundImage;
            internal ImageSource BackgroundImageSource;
            internal ImageLayout BackgroundImageLayout;

            /// <summary>
            /// Sets every field explicitly, so new Variables(true) starts BackgroundImageLayout at
            /// Fill, whereas default(Variables) would leave it at the enum's zero value.
            /// </summary>
            public Variables(bool p)
            {
                Name = null;
                Description = null;
                Creator = null;
                EventSound = null;

                Width = 0;
                Height = 0;

                Background = null;
                BackgroundImage = null;
                BackgroundImageSource = null;
                BackgroundImageLayout = ImageLayout.Fill;
            }
        }

        private Variables variables = new Variables(true);

        public SBViewBase(FrameworkElement el)
        {
            this.el = el;

            // Width and Height are linked for any element. Only a DesignCanvas also gets
            // Background and BackgroundImageSource linked, since those target properties are
            // registered on DesignCanvas.
            DsnBinding.SetBinding(el, FrameworkElement.WidthProperty, this, "Width");
            DsnBinding.SetBinding(el, FrameworkElement.HeightProperty, this, "Height");

            if (el is DesignCanvas)
            {
                DsnBinding.SetBinding(el, DesignCanvas.BackgroundColorProperty, this, "Background");
                DsnBinding.SetBinding(el, DesignCanvas.BackgroundImageProperty, this, "BackgroundImageSource");
            }
            else
                WindowsHelper.MsgBox개발참조();

            // The handler derives BackgroundImageSource and applies BackgroundImageLayout; changes
            // to every other property pass through it without effect.
            PropertyChanged += SBViewBase_PropertyChanged;
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Reacts to two property names only. The strings must match the names passed to
        /// NotifyPropertyChanged, or the derived image and the layout stop updating.
        /// </summary>
        void SBViewBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("BackgroundImage"))
            {
                if (BackgroundImage.IsNullEmpty())
                    BackgroundImageSource = null;
                else
                {
                    // Image names are relative to a Common folder under ImageManager.LocalPath:
                    // for "bg.png" the path becomes LocalPath + "Common\bg.png". Assigning
                    // BackgroundImageSource raises its own notification, which carries the image
                    // through the binding made in the constructor.
                    var path = ImageManager.LocalPath + "Common\\" + BackgroundImage;
                    BackgroundImageSource = ConvertHelper.PathToImageSource(path, false);
                }
            }
            else if (e.PropertyName.Equals("BackgroundImageLayout"))
            {
                // Layout has no binding, so it is applied to the canvas image brush here; for any
                // other element the value is only stored.
                if (el is DesignCanvas)
                    (el as DesignCanvas).PART_ImageBrush.SetImageLayout(BackgroundImageLayout);
            }
        }

        #region :: Common Property ::

        #region :: General ::

        /// <summary>
        /// Plain auto-property: unlike the others it raises no change notification and lives
        /// outside Variables.
        /// </summary>
        [Browsable(false)]
        public string ID { get; set; }

        /// <summary>
        /// The Validation string limits the name to 1 to 50 characters, but the setter itself
        /// stores any value; enforcement rests with whatever reads the attribute.
        /// </summary>
        [CategoryLoc("Manager_Property_View_Title_General")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_View_Tooltip_General_Name")]
        [Validation("Notnull;MinLen=1;MaxLen=50")]
        public string Name { get { return variables.Name; } set { variables.Name = value; NotifyPropertyChanged("Name"); } }

        [CategoryLoc("Manager_Property_View_Title_General")]
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_View_Tooltip_General_Description")]
        [Validation("MaxLen=1024")]
        public string Description { get { return variables.Description; } set { variables.Description = value; NotifyPropertyChanged("Description"); } }

        [Browsable(false)]
        public string Creator { get { return variables.Creator; } set { variables.Creator = value; NotifyPropertyChanged("Creator"); } }

        [PropertyEditor(typeof(PropertyEditors.EventSounds))]
        [ClearValue("None")]
        [CategoryLoc("Manager_Property_View_Title_General")]
        [PropertyOrder(4)]
        [DescriptionLoc("Manager_Property_View_Tooltip_General_Sound")]
        public string EventSound { get { return variables.EventSound; } set { variables.EventSound = value; NotifyPropertyChanged("EventSound"); } }

        #endregion

        #region :: Resolution ::

        /// <summary>
        /// The 1 to 4096 and 1 to 2160 limits exist only in the Validation attributes; the Width
        /// and Height setters accept any double.
        /// </summary>
        [CategoryLoc("Manager_Property_View_Title_Resolution")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_View_Tooltip_Resolution_Width")]
        [Validation("MinValue=1;MaxValue=4096")]
        public double Width { get { return variables.Width; } set { variables.Width = value; NotifyPropertyChanged("Width"); } }

        [CategoryLoc("Manager_Property_View_Title_Resolution")]
        [PropertyOrder(2)]
        [DescriptionLoc("Manager_Property_View_Tooltip_Resolution_Height")]
        [Validation("MinValue=1;MaxValue=2160")]
        public double Height { get { return variables.Height; } set { variables.Height = value; NotifyPropertyChanged("Height"); } }

        #endregion

        #region :: Background ::

        /// <summary>
        /// The only setter that passes the old value along with the new one to
        /// NotifyPropertyChanged.
        /// </summary>
        [CategoryLoc("Manager_Property_View_Title_Background")]
        [PropertyOrder(1)]
        [DescriptionLoc("Manager_Property_View_Tooltip_Background_Bgcolor")]
        public Brush Background
        {
            get { return variables.Background; }
            set
            {
                Brush old = variables.Background;
                variables.Background = value;
                NotifyPropertyChanged("Background", old, value);
            }
        }

        /// <summary>
        /// Stores only a file name. The PropertyChanged handler resolves it into
        /// BackgroundImageSource, and a blank name clears the image.
        /// </summary>
        [CategoryLoc("Manager_Property_View_Title_Background")]
        [PropertyOrder(2)]
        [PropertyEditor(typeof(SBViewDesigner.Class.ViewDialogEditorImageSelector))]
        [DescriptionLoc("Manager_Property_View_Tooltip_Background_Bgimage")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public string BackgroundImage { get { return variables.BackgroundImage; } set { variables.BackgroundImage = value; NotifyPropertyChanged("BackgroundImage"); } }

        /// <summary>
        /// Derived from BackgroundImage and hidden from the grid; a value set here directly is
        /// replaced the next time BackgroundImage changes.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public ImageSource BackgroundImageSource { get { return variables.BackgroundImageSource; } set { variables.BackgroundImageSource = value; NotifyPropertyChanged("BackgroundImageSource"); } }

        [CategoryLoc("Manager_Property_View_Title_Background")]
        [PropertyOrder(3)]
        [DescriptionLoc("Manager_Property_View_Tooltip_Background_Bglayout")]
        public ImageLayout BackgroundImageLayout { get { return variables.BackgroundImageLayout; } set { variables.BackgroundImageLayout = value; NotifyPropertyChanged("BackgroundImageLayout"); } }

        #endregion

        #endregion
    }
}
