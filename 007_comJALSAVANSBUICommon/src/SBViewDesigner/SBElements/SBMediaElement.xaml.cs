/*
 * Provides a designer element that shows a media player inside a portlet frame. The SBMediaElement
 * constructor creates the player and the frame and hands both to an SB_MediaElement, which becomes
 * the element's DsnProperty and DataContext. That settings object stores a media path, ID and
 * password, and copies each one into the player's thisModel whenever it changes. It also plays or
 * stops the player when work starts or stops, and hides inherited appearance settings from the
 * property grid.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Ink;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// 동영상 화면
    /// </summary>
    public class SBMediaElement : SBBaseControl
    {
        /// <summary>
        /// Public so that other code can reach the player; its thisModel and PART_VlcMediaElement
        /// members are driven by SB_MediaElement.
        /// </summary>
        public MediaElement PART_MediaElement;

        private SBPortlet cSBPortlet;

        public SB_MediaElement DsnPropertyEx
        {
            get
            {
                return DsnProperty as SB_MediaElement;
            }
        }

        public SBMediaElement()
        {
            PART_MediaElement = new MediaElement();
            // Keep this order: the player goes through BasePropertyClone before the settings
            // object exists, and through BasePropertyBinding only after DsnProperty and
            // DataContext point at it.
            BasePropertyClone(PART_MediaElement);

            cSBPortlet = new SBPortlet();

            DsnProperty = new SB_MediaElement(this, PART_MediaElement, cSBPortlet);
            DataContext = DsnProperty;

            BasePropertyBinding(PART_MediaElement);
        }
    }

    /// <summary>
    /// 동영상 기능 SBMediaElement 속성
    /// </summary>
    public class SB_MediaElement : SB_Portlet
    {
        MediaElement PART_MediaElement;
        /// <summary>
        /// Backing store for the three editable strings; the constructor chains to :this(), so
        /// every field starts as null.
        /// </summary>
        private struct Variables
        {
            internal String MediaPath;
            internal String ID;
            internal String Password;

            public Variables(Boolean p)
                :this()
            {
                MediaPath = null;
                ID = null;
                Password = null;
            }
        }
        private Variables variables;

        public SB_MediaElement(SBBaseControl baseControl, MediaElement PART_MediaElement, SBPortlet cSBPortlet)
            : base(baseControl,PART_MediaElement,cSBPortlet)
        {
            this.PART_MediaElement = PART_MediaElement;
            // Sets the player's design flag once from the initial Mode; later Mode changes reach
            // it through the PropertyChanged handler wired below.
            this.PART_MediaElement.thisModel.IsDesignMode = (Mode == DsnElementMode.Design) ? true : false;
            this.variables = new Variables(true);

            ToolName = "MediaElement";
            PropertyChanged += new PropertyChangedEventHandler(SB_MediaElement_PropertyChanged);
        }

        /// <summary>
        /// Mirrors the settings object onto the player's thisModel by property name, and ignores
        /// any name other than these four. For example, assigning MediaPath = "a.mp4" raises
        /// "MediaPath", and this handler copies "a.mp4" into thisModel.MediaPath.
        /// </summary>
        private void SB_MediaElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
                this.PART_MediaElement.thisModel.IsDesignMode = (Mode == DsnElementMode.Design) ? true : false;
            }
            else if (e.PropertyName.Equals("MediaPath"))
            {
                this.PART_MediaElement.thisModel.MediaPath = this.MediaPath;
            }
            else if (e.PropertyName.Equals("ID"))
            {
                this.PART_MediaElement.thisModel.ID = this.ID;
            }
            else if (e.PropertyName.Equals("Password"))
            {
                this.PART_MediaElement.thisModel.Password = this.Password;
            }
        }

        /// <summary>
        /// Play is called before the base start runs, so the player begins even if base work later
        /// fails. The player may not exist yet (template not applied), so it is checked first.
        /// </summary>
        public override void StartWork()
        {
            if (this.PART_MediaElement.PART_VlcMediaElement != null)
            {
                this.PART_MediaElement.PART_VlcMediaElement.Play();
            }
            base.StartWork();
        }

        /// <summary>
        /// The player may not exist yet when stopping, so it is checked before Stop.
        /// </summary>
        public override void StopWork()
        {
            if (this.PART_MediaElement.PART_VlcMediaElement != null)
            {
                this.PART_MediaElement.PART_VlcMediaElement.Stop();
            }
            base.StopWork();
        }

        /// <summary>
        /// Overriding with an auto-property gives this class its own storage for Data, and both
        /// attributes keep it out of the property grid.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public override SBPropertyData Data
        {
            get;
            set;
        }

        /// <summary>
        /// The setter raises the notification even when the value is unchanged, so the handler
        /// copies it to the player again. The 1024-character limit is only declared by the
        /// attribute and is not checked in the setter.
        /// </summary>
        [PropertyOrder(100), CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_MediaElement_MediaPath"), Validation("MaxLen=1024")]
        public String MediaPath
        {
            get { return variables.MediaPath; }
            set
            {
                variables.MediaPath = value;
                NotifyPropertyChanged("MediaPath");
            }
        }

        [PropertyOrder(110), CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_MediaElement_ID"), Validation("MaxLen=1024")]
        public String ID
        {
            get { return variables.ID; }
            set
            {
                variables.ID = value;
                NotifyPropertyChanged("ID");
            }
        }

        /// <summary>
        /// Edited through PasswordEditor in the property grid; the value is passed to
        /// thisModel.Password like the other settings.
        /// </summary>
        [PropertyOrder(111), CategoryLoc("Manager_Property_Element_Title_Settings"), DescriptionLoc("Manager_Property_Element_Tooltip_Settings_MediaElement_Password"), Validation("MaxLen=1024"), PropertyEditor(typeof(com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors.PasswordEditor))]
        public String Password
        {
            get { return variables.Password; }
            set
            {
                variables.Password = value;
                NotifyPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Foreground, FontSet and the two content alignments below are kept out of the property
        /// grid by both attributes.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public Brush Foreground { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public FontSet FontSet { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public VerticalAlignment VerticalContentAlignment
        {
            get;
            set;
        }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public HorizontalAlignment HorizontalContentAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Overridden only to attach a style editor for this element; reads and writes still go to
        /// the base StyleName.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBMediaElement))]
        public override String StyleName
        {
            get
            {
                return base.StyleName;
            }

            set
            {
                base.StyleName = value;
            }
        }
    }
}
