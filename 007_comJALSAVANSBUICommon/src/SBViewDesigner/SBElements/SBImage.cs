/*
 * Provides the designer's image element: SBImage is the on-canvas control that hosts a WPF Image,
 * and SB_Image is the property object bound to it and shown in the property grid. Setting
 * ImageSourceName on SB_Image raises a property change, and SB_Image's own handler turns that into
 * an ImageSource loaded from the local Common image folder. DsnBinding binds the Source, Stretch
 * and StretchDirection values onto the Image. When the control first loads without an image name,
 * it asks SBViewHelper for a default image for the SB_Image type and assigns it, which runs the
 * same load path.
 */
using System;

using com.JALSAVAN.WPF.Controls.UIDesigner;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Effects;


using System.Windows.Media.Animation;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.SB.Biz;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;


namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBImage : SBBaseControl
    {
        /// <summary>
        /// The Image shown on the canvas; SB_Image binds its Source, Stretch and StretchDirection
        /// to its own properties.
        /// </summary>
        public Image cImage;
        SBPortlet cSBPortlet;
        public SB_Image DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_Image;
            }
        }

        public SBImage()
        {
            cImage = new Image();
            BasePropertyClone(cImage);

            cSBPortlet = new SBPortlet();
            
            // DsnProperty is created before DataContext is set and before BasePropertyBinding
            // runs, since both work against it.
            DsnProperty = new SB_Image(this, cImage, cSBPortlet);
            this.DataContext = DsnProperty;
            BasePropertyBinding(cImage);
            // Picking a default image waits for Loaded, so an ImageSourceName assigned between
            // construction and Loaded is kept instead of the default.
            Loaded += new RoutedEventHandler(SBImage_Loaded);
        }

        void SBImage_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribes first so the default is considered only on the first Loaded; removing a
            // new delegate instance works because delegates compare equal by target and method.
            Loaded -= new RoutedEventHandler(SBImage_Loaded);
            if (TypeHelper.IsNullEmpty(DsnPropertyEx.ImageSourceName))//외부에서 지정해준 이미지가 없는 경우에만 기본 이미지 지정.
            {
                // The lookup is keyed by the property object's type name, here "SB_Image", and by
                // "Node"; assigning the result raises ImageSourceName's change, which loads the
                // image.
                string imageName = SBViewHelper.GetDefaultImage(DsnPropertyEx.GetType().Name, "Node");
                if (!TypeHelper.IsNullEmpty(imageName))
                    DsnPropertyEx.ImageSourceName = imageName;
            }
        }
    }

   /// <summary>
   /// Property object behind an SBImage: it keeps values in a private Variables struct, raises
   /// NotifyPropertyChanged in each stored setter, and reacts to its own ImageSourceName changes by
   /// loading the image.
   /// </summary>
   public class SB_Image : SB_Portlet
   {
       #region 멤버필드
        private Image cImage;
        private Variables variables;

      #endregion
        #region Region...
        public SB_Image(SBBaseControl baseControl, Image cImage,SBPortlet cSBPortlet) : base(baseControl,cImage,cSBPortlet) 
        {
            this.cImage = cImage;
            // Starts with no image, Stretch.Uniform and StretchDirection.Both.
            variables = new Variables(true);
            // Bindings are set in the constructor so the Image shows the defaults at once;
            // ApplyBindings repeats them when the editor asks.
            ThisApplyBindings();
            ToolName = "Image";

            // Listening to its own PropertyChanged is what turns an image name into a loaded
            // Source.
            PropertyChanged += new PropertyChangedEventHandler(SB_Node_PropertyChanged);
        }

        /// <summary>
        /// 에디터상에서 엘리먼트 기본적인 바인딩 처리
        /// </summary>
        public override void ApplyBindings()
        {
            // Base bindings are applied first, then the image-specific ones.
            base.ApplyBindings();
            ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cImage, Image.SourceProperty, this, "Source");
            DsnBinding.SetBinding(cImage, Image.StretchDirectionProperty, this, "StretchDirection");
            DsnBinding.SetBinding(cImage, Image.StretchProperty, this, "Stretch");

        }

        void SB_Node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ImageSourceName"))
            {
                // A null or empty name clears the image instead of building a path.
                if (TypeHelper.IsNullEmpty(ImageSourceName))
                {
                    Source = null;
                    return;
                }

                // The name is resolved under the Common folder of ImageManager.LocalPath; for the
                // name "a.png" the path is LocalPath followed by "Common\a.png".
                string path = TypeHelper.JoinToString(ImageManager.LocalPath, "Common\\", ImageSourceName);
                ImageSource source = ConvertHelper.PathToImageSource(path, false);

                // When the file cannot be turned into an ImageSource, Source keeps its previous
                // value.
                if (source != null)
                {
                    //디자인 상에서 성능저하 방지용
                    RenderOptions.SetBitmapScalingMode(source, BitmapScalingMode.LowQuality);
                    Source = source;
                }
            }
        }
        #endregion

        #region 엘리먼트 기본상속
        /// <summary>
        /// 엘리먼트 기본 정보 존재
        /// </summary>
        [PropertyIgnoreAttribute(true)]
        [Browsable(false)]
        public override SBPropertyData Data
        {
            // Plain auto-property; the image element hides Data from the grid.
            get;
            set;
        }


         /// <summary>
        /// Style
        /// </summary>
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBImage))]
        [Browsable(true)]
        public override string StyleName
        {
            // Only the PropertyEditor attribute is specific to images; get and set pass straight
            // through to base.StyleName.
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        #endregion

       #region Property

        /// <summary>
        /// Hidden from the grid; it is filled from ImageSourceName, and its change notification
        /// drives the binding to Image.SourceProperty.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        public System.Windows.Media.ImageSource Source
        {
            get { return variables.Source; }
            set
            {
                variables.Source = value;
                NotifyPropertyChanged("Source");
            }
        }

         /// <summary>
         /// The value the user edits in the grid; its change notification is what triggers loading
         /// in SB_Node_PropertyChanged.
         /// </summary>
         [PropertyEditor(typeof(ViewDialogEditorImageSelector))]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Image_Image")]
        [PropertyOrder(100)]
        [DisplayName("Image")]
        public string ImageSourceName
        {
            get { return variables.ImageSourceName; }
            set
            {
                variables.ImageSourceName = value;
                NotifyPropertyChanged("ImageSourceName");
            }
        }


         /// <summary>
         /// Bound to Image.StretchProperty; starts as Uniform.
         /// </summary>
         [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Image_Stretch")]
        [PropertyOrder(101)]
        /// <summary>
        /// 대상 속성이 특정 공간을 채우도록 확장되는 방법
        /// </summary>
        public System.Windows.Media.Stretch Stretch
        {
            get { return variables.Stretch; }
            set
            {
                variables.Stretch = value;
                NotifyPropertyChanged("Stretch");
            }
        }
        /// <summary>
        /// Bound to Image.StretchDirectionProperty; starts as Both.
        /// </summary>
        [PropertyOrder(102)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Image_Direction")]
        /// <summary>
        /// 이미지를 무비율로 확장할 때 본 요소(Image)가 확장되는 방식, 이미지의 가로 대 세로 비율을 유지하면서 본 요소를 확장
        /// </summary>
        public System.Windows.Controls.StretchDirection StretchDirection
        {
            get { return variables.StretchDirection; }
            set
            {
                variables.StretchDirection = value;
                NotifyPropertyChanged("StretchDirection");
            }
        }
        /// <summary>
        /// This property and the three below are hidden from the grid and kept as plain
        /// auto-properties, with no Variables backing and no binding onto the Image.
        /// </summary>
        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 전경색 가져오기
        /// </summary>
        public System.Windows.Media.Brush Foreground { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 글꼴 구조 값 가져오기
        /// </summary>
        public com.JALSAVAN.WPF.AppCore.Class.FontSet FontSet { get; set; }


          [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 수직 방향의 정렬 방식
        /// </summary>
        public VerticalAlignment VerticalContentAlignment { get; set; }

           [PropertyIgnore(true)]
        [Browsable(false)]
        /// <summary>
        /// 가로 정렬 방식
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        #endregion

        #region 내부클래스
        /// <summary>
        /// Backing store for the bound properties; the constructor sets the values a new image
        /// element starts with.
        /// </summary>
        private struct Variables
        {
            internal System.Windows.Media.ImageSource Source;
            internal System.Windows.Media.Stretch Stretch;
            internal System.Windows.Controls.StretchDirection StretchDirection;
            internal string ImageSourceName;
            /// <summary>
            /// 초기화
            /// </summary>
            public Variables(bool p)
            {
                Source = null;
                Stretch = Stretch.Uniform;
                StretchDirection = StretchDirection.Both;
                ImageSourceName = null;
            }
        }

        #endregion
    }

}
