/*
 * Shows a media stream in a templated WPF control that hosts a VLC-based player taken from its
 * template. Its settings live in a nested ThisModel, which is also the control's DataContext. When
 * MediaPath, ID or Password changes, the player path is rebuilt with the credentials written into
 * the URL. The player part exists only after OnApplyTemplate, so Dispose and the model's change
 * handler check for it before using it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.VlcPlayer;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class MediaElement : Control, IDisposable
    {
        #region Static Constructor

        /// <summary>
        /// Points the default style key at this type, so WPF looks up this control's own theme
        /// style. That template must contain an element named PART_VlcMediaElement for
        /// OnApplyTemplate to find.
        /// </summary>
        static MediaElement()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MediaElement), new FrameworkPropertyMetadata(typeof(MediaElement)));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The model is created before any template is applied. Changes made that early reach the
        /// handler while the player part is still null, and OnApplyTemplate picks them up when it
        /// first sets the path.
        /// </summary>
        public MediaElement()
        {
            thisModel = new ThisModel();
            DataContext = thisModel;

            thisModel.PropertyChanged += new PropertyChangedEventHandler(thisModel_PropertyChanged);
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // PART_VlcMediaElement is only set in OnApplyTemplate, so it is null if the template
            // was never applied.
            if (PART_VlcMediaElement != null)
                PART_VlcMediaElement.Dispose();
        }
        #endregion

        #region Override Method

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_VlcMediaElement = GetTemplateChild("PART_VlcMediaElement") as VlcMediaElement;


            // The path is set when the template is applied. Later changes to MediaPath, ID or
            // Password are sent to the player from thisModel_PropertyChanged.
            PART_VlcMediaElement.Path = GetMediaPath();
            
        }

        #endregion

        #region Event Method

        /// <summary>
        /// Changes to IsDesignMode are ignored here, because only the three values that make up the
        /// URL need the player path rebuilt.
        /// </summary>
        void thisModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PART_VlcMediaElement != null && (e.PropertyName == "MediaPath" || e.PropertyName == "ID" || e.PropertyName == "Password"))
                PART_VlcMediaElement.Path = GetMediaPath();
          
        }

        #endregion

        #region Private Method

        /// <summary>
        /// ID, PW가 있으면 URL path에 적용시킨다.
        /// </summary>
        /// <returns></returns>
        private string GetMediaPath()
        {
            string mediaPath = thisModel.MediaPath;

            string id = thisModel.ID;
            string pass = thisModel.Password;

            if (!mediaPath.IsNullEmpty() && !id.IsNullEmpty() && !pass.IsNullEmpty())
            {
                if (mediaPath.IndexOf("://") > 0)
                {
                    int indexOf = mediaPath.IndexOf("://");

                    string auth = String.Join(":", new String[] { id, pass });

                    // Cuts right after the three characters of "://", so "id:password@" lands
                    // between the scheme separator and the host.
                    mediaPath = String.Join("", new String[] { mediaPath.Substring(0, indexOf + 3), auth, "@", mediaPath.Substring(indexOf + 3) });
                }
            }

            return mediaPath;
        }
        #endregion

        #region Properties

        public VlcMediaElement PART_VlcMediaElement
        {
            get;
            set;
        }

        public ThisModel thisModel
        {
            get;
            set;
        }
        #endregion
        #region ThisModel

        public class ThisModel : ModelBase
        {
            #region Variables

            /// <summary>
            /// Because Variables is a struct held in a field, the property setters below change its
            /// members in place. Its constructor ignores its bool parameter and starts every value
            /// as false or null.
            /// </summary>
            Variables variables = new Variables(true);

            private struct Variables
            {
                #region Constructor

                public Variables(bool p)
                {
                    IsDesignMode = false;

                    MediaPath = null;

                    ID = null;
                    Password = null;
                }
                #endregion

                #region Propeties

                internal bool IsDesignMode;

                internal string MediaPath;
                internal string ID;
                internal string Password;
                #endregion
            }
            #endregion

            #region Constructor

            public ThisModel()
            {

            }
            #endregion

            #region Properties


            /// <summary>
            /// Each setter raises a change notification on every assignment, even when the value is
            /// unchanged. MediaElement reacts only to the three URL-related names.
            /// </summary>
            public bool IsDesignMode
            {
                get
                {
                    return variables.IsDesignMode;
                }
                set
                {
                    variables.IsDesignMode = value;
                    NotifyPropertyChanged("IsDesignMode");
                }
            }

            public String MediaPath
            {
                get { return variables.MediaPath; }
                set
                {
                    variables.MediaPath = value;
                    NotifyPropertyChanged("MediaPath");
                }
            }

            public String ID
            {
                get { return variables.ID; }
                set
                {
                    variables.ID = value;
                    NotifyPropertyChanged("ID");
                }
            }

            public String Password
            {
                get { return variables.Password; }
                set
                {
                    variables.Password = value;
                    NotifyPropertyChanged("Password");
                }
            }

            #endregion
        }
        #endregion
    }
}
