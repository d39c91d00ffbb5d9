/*
 * Builds an image brush from a file picked through a button, with tile mode and stretch chosen in
 * two combo boxes and shown on a preview grid. Setting ImageSourceFileName loads a bitmap into
 * ImageSource. That in turn fills or creates SelectedImageBrush and builds a fresh
 * PreviewImageBrush. The combos bind to the preview's TileMode and Stretch, and the selected brush
 * binds to the preview for the same two properties. SelectedImageBrush and EditValue copy into
 * each other, and EditValue changes raise PropertyChanged, which a host such as BrushPicker
 * listens to. SetTileMode sizes the brush viewport for the chosen tiling.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// A WPF picker for image brushes.
    /// </summary>
    public class ImagePicker : Control
    {
        /// <summary>
        /// PreviewImageBrushProperty represents the dependency property of PreviewImageBrush.
        /// </summary>
        public static readonly DependencyProperty PreviewImageBrushProperty = DependencyProperty.Register("PreviewImageBrush", typeof(ImageBrush), typeof(ImagePicker), new UIPropertyMetadata(null));

        /// <summary>
        /// SelectedImageBrushProperty represents the dependency property of SelectedImageBrush.
        /// </summary>
        public static readonly DependencyProperty SelectedImageBrushProperty = DependencyProperty.Register("SelectedImageBrush", typeof(ImageBrush), typeof(ImagePicker), new UIPropertyMetadata(null));

        /// <summary>
        /// Each new value is turned into a BitmapImage through new Uri(value), so it must be an
        /// absolute path or URI; null or a relative path makes the Uri constructor throw.
        /// </summary>
        public static readonly DependencyProperty ImageSourceFileNameProperty = DependencyProperty.Register("ImageSourceFileName", typeof(string), typeof(ImagePicker), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ImagePicker), new UIPropertyMetadata(null));

        /// <summary>
        /// Mirrors SelectedImageBrush; see OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(ImageBrush), typeof(ImagePicker), new UIPropertyMetadata(null));

        static ImagePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImagePicker), new FrameworkPropertyMetadata(typeof(ImagePicker)));
        }

        public ImagePicker()
        {
            // Template bindings that rely on DataContext resolve against this control's own
            // properties.
            this.DataContext = this;
        }

         #region Parts

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_ImageGrid = this.GetTemplateChild("PART_ImageGrid") as Grid;
            PART_TileMode = this.GetTemplateChild("PART_TileMode") as ComboBox;
            PART_Stretch = this.GetTemplateChild("PART_Stretch") as ComboBox;
            PART_Button = this.GetTemplateChild("PART_Button") as Button;

            //Make Binding
            PART_ImageGrid.SetBinding(Grid.BackgroundProperty, new Binding { Path = new PropertyPath(PreviewImageBrushProperty), Source = this });
            // Enum values are public static fields, so the combos list member names such as "None"
            // and "Tile" as strings; Enum.Parse in OnPropertyChanged turns the chosen string back
            // into the enum.
            PART_TileMode.ItemsSource = typeof(TileMode).GetMembers(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Select(p => p.Name);
            PART_Stretch.ItemsSource = typeof(Stretch).GetMembers(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Select(p => p.Name);

            //Make Default Setting
            PART_TileMode.SelectedValue = TileMode.None.ToString();
            // Defaults give a single image filling the area; an existing brush below overrides
            // them.
            PART_Stretch.SelectedValue = Stretch.Fill.ToString();

            //Make Event
            PART_Button.Click += PART_Button_Click;
            // A tiling mode picked in the combo reaches the selected brush through the preview's
            // binding; its viewport is then set again to match.
            PART_TileMode.SelectionChanged += (s, e) => { if (SelectedImageBrush != null && SelectedImageBrush.ImageSource != null) SetTileMode(SelectedImageBrush); };

            //Check Current Brush
            if (SelectedImageBrush != null)
            {
                // The combos are set before ImageSource so the preview built in OnPropertyChanged
                // starts from the brush's own tile mode and stretch.
                PART_TileMode.SelectedValue = SelectedImageBrush.TileMode.ToString();
                PART_Stretch.SelectedValue = SelectedImageBrush.Stretch.ToString();
                ImageSource = SelectedImageBrush.ImageSource!=null? SelectedImageBrush.ImageSource :null;
            }
        }
        #region Object Binding

        Grid PART_ImageGrid { get; set; }

        ComboBox PART_TileMode { get; set; }

        ComboBox PART_Stretch { get; set; }

        Button PART_Button { get; set; }

        #endregion Object Binding
        #endregion

        /// <summary>
        /// Gets or sets the brush shown in the preview. Via DependencyProperty.
        /// </summary>
        public ImageBrush PreviewImageBrush
        {
            get { return (ImageBrush)GetValue(PreviewImageBrushProperty); }
            set { SetValue(PreviewImageBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected image brush. Via DependencyProperty.
        /// </summary>
        public ImageBrush SelectedImageBrush
        {
            get { return (ImageBrush)GetValue(SelectedImageBrushProperty); }
            set { SetValue(SelectedImageBrushProperty, value); }
        }

        public string ImageSourceFileName
        {
            get { return (string)GetValue(ImageSourceFileNameProperty); }
            set { SetValue(ImageSourceFileNameProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public ImageBrush EditValue
        {
            get { return (ImageBrush)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }


        /// <summary>
        /// Property changes drive the whole chain, so the order of the branches' side effects
        /// matters more than the order of the branches.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsFocused && e.Property == UIElement.IsVisibleProperty && (bool)e.NewValue)
            {
                Focus();
            }
            base.OnPropertyChanged(e);

            if (e.Property == SelectedImageBrushProperty)
            {
                this.SetValue(EditValueProperty, SelectedImageBrush);

                // A cleared selection (null) has no tile mode to set.
                if (SelectedImageBrush != null)
                    SetTileMode(SelectedImageBrush);

                // The preview adopts the selected brush only when it has none; otherwise it keeps
                // the one built from ImageSource.
                if (e.OldValue == e.NewValue)
                    return;
                if (PreviewImageBrush == null)
                {
                    PreviewImageBrush = SelectedImageBrush;
                }

            }
            else if (e.Property == EditValueProperty)
            {
                // Raising "EditValue" afterwards is what BrushPicker listens to in order to copy
                // the brush into its SelectedBrush.
                this.SetValue(SelectedImageBrushProperty, EditValue);

                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("EditValue"));
            }
            else if (e.Property == ImageSourceFileNameProperty)
            {
                // A path from OpenFileDialog is absolute, so the Uri constructor accepts it.
                this.SetValue(ImageSourceProperty, new System.Windows.Media.Imaging.BitmapImage(new Uri(e.NewValue as string)));
            }
            else if (e.Property == ImageSourceProperty)
            {
                // An existing brush is changed in place, so anyone already holding that brush
                // object, such as BrushPicker's SelectedBrush, sees the new image without
                // receiving a new brush.
                if (SelectedImageBrush == null)
                {
                    SelectedImageBrush = new ImageBrush() { ImageSource = ImageSource };
                }
                else
                {
                    SelectedImageBrush.ImageSource = ImageSource;
                }

                PreviewImageBrush = new ImageBrush() { ImageSource = ImageSource };

                // Relative rect (0.25, 0.25, 0.5, 0.5) draws the image at half the preview's width
                // and height, centered, so any tiling is visible around it.
                PreviewImageBrush.Viewport = new Rect(0.25, 0.25, 0.5, 0.5);
                PreviewImageBrush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;


                // Enum.Parse needs a selected string in each combo; OnApplyTemplate sets one, so
                // the template must be applied before an image is loaded.
                PreviewImageBrush.SetValue(ImageBrush.TileModeProperty, Enum.Parse(typeof(TileMode), PART_TileMode.SelectedItem as string));

                PreviewImageBrush.SetValue(ImageBrush.StretchProperty, Enum.Parse(typeof(Stretch), PART_Stretch.SelectedItem as string));

                PART_TileMode.SetBinding(ComboBox.SelectedItemProperty, new Binding { Path = new PropertyPath(ImageBrush.TileModeProperty), Source = PreviewImageBrush, Converter = new EnumToStringConverter() });
                PART_Stretch.SetBinding(ComboBox.SelectedItemProperty, new Binding { Path = new PropertyPath(ImageBrush.StretchProperty), Source = PreviewImageBrush, Converter = new EnumToStringConverter() });

                //Update Property
                BindingOperations.SetBinding(SelectedImageBrush, ImageBrush.TileModeProperty, new Binding { Path = new PropertyPath(ImageBrush.TileModeProperty), Source = PreviewImageBrush });
                // The selected brush's TileMode and Stretch follow the preview, which the combos
                // drive, so the preview is the single place these choices are held.
                BindingOperations.SetBinding(SelectedImageBrush, ImageBrush.StretchProperty, new Binding { Path = new PropertyPath(ImageBrush.StretchProperty), Source = PreviewImageBrush });
                // The viewport is reset for the tile mode just taken from the preview.
                if (ImageSource != null) SetTileMode(SelectedImageBrush);
            }
        }


        /// <summary>
        /// IsShowingDialog is true for the whole dialog. An attached handler, such as the one
        /// BrushPicker wires, replaces the built-in file dialog, and only a true return assigns the
        /// file name.
        /// </summary>
        void PART_Button_Click(object sender, RoutedEventArgs e)
        {

            IsShowingDialog = true;
            string filePath = null;
            if (ImagePathDialogEventEvent == null)
            {
                if (ShowgFileDialog(ref filePath))
                {
                    ImageSourceFileName = filePath;
                }
            }
            else
            {
                if (ImagePathDialogEventEvent(ref filePath))
                {
                    ImageSourceFileName = filePath;
                }
            }

            IsShowingDialog = false;



        }


        public delegate bool ImagePathDialogEventEventHandler(ref string filePath);
        public event ImagePathDialogEventEventHandler ImagePathDialogEventEvent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing field; the setter raises PropertyChanged on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        bool _IsShowingDialog = false;
        public bool IsShowingDialog
        {
            get { return _IsShowingDialog; }
            set
            {
                _IsShowingDialog = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsShowingDialog"));
            }
        }

        /// <summary>
        /// ShowDialog returns a nullable bool; filePath is left as passed in unless the user
        /// confirmed a file.
        /// </summary>
        public bool ShowgFileDialog(ref string filePath)
        {
            var OpenFileFialog = new Microsoft.Win32.OpenFileDialog();
            var result = OpenFileFialog.ShowDialog();

            if (result.HasValue && result.Value)
            {
                filePath = OpenFileFialog.FileName;
            }

            return result.Value;
        }

        /// <summary>
        /// With TileMode.None the viewport is the whole bounding box, so one copy fills the area.
        /// Any other mode uses absolute units sized to the image, so a 200 by 100 image tiles in
        /// 200 by 100 cells from the origin. That branch reads ImageSource, so the brush must hold
        /// an image when it tiles.
        /// </summary>
        public static void SetTileMode(ImageBrush imageBrush)
        {
            if (imageBrush.TileMode == TileMode.None)
            {
                imageBrush.Viewport = new Rect(new Point(0, 0), new Point(1, 1));
                imageBrush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
            }
            else
            {
                imageBrush.Viewport = new Rect(new Point(0, 0), new Size(imageBrush.ImageSource.Width, imageBrush.ImageSource.Height));
                imageBrush.ViewportUnits = BrushMappingMode.Absolute;
            }
        }

    }
}
