/*
 * Asks for a name and a description for saving a copy of a view, and returns both through the
 * dialog result on OK. The caller's two string parameters seed a ThisModel. Once InItLoaded fires,
 * the view's controls are bound to that model, so the user's edits flow back into it. The name is
 * suggested with "-Copy" appended.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    /// <summary>
    /// Interaction logic for ViewSaveAsSBView.xaml
    /// </summary>
    public partial class ViewSaveAsSBView : com.JALSAVAN.WPF.AppCore.Controls.View
    {
        public ViewSaveAsSBView()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            this.Model = new ThisModel();
            this.InItLoaded += new View.InItLoadedHandler(ViewSaveAsSBView_InItLoaded);
        }

        public override void InitParameters(params object[] parameters)
        {
            // If the first parameter is not a string, ViewName becomes null and the next line
            // leaves just "-Copy". For example, "Main" becomes "Main-Copy".
            this.thisModel.ViewName = parameters[0] as string;
            this.thisModel.ViewName += "-Copy";
            this.thisModel.Description = parameters[1] as string;
        }

        void ViewSaveAsSBView_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            // Binding to thisModel makes edits in the controls write back to ViewName and
            // Description, which cmdOK reads.
            cViewHandler.cABControls.SetBindings(this.thisModel);
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Returns the name first and the description second.
            if (cb.Name.Equals("cmdOK"))
            { this.cViewHandler.DialogResult(true, this.thisModel.ViewName, this.thisModel.Description); return; }

            if (cb.Name.Equals("cmdCancel"))
            { this.cViewHandler.DialogResult(false); return; }
        }

        /// <summary>
        /// The cast always succeeds, because InitThis sets Model to a ThisModel.
        /// </summary>
        ThisModel thisModel
        { get { return (ThisModel)this.Model; } }

        #region ThisModel
        class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }

            /// <summary>
            /// The struct holds the backing values for the two properties, whose setters raise
            /// NotifyPropertyChanged with the property's name so bound controls refresh.
            /// </summary>
            struct Variables
            {
                internal string ViewName;
                internal string Description;
            }
            Variables variables = new Variables();

            public ThisModel()
            {
            }

            public string ViewName
            {
                get { return variables.ViewName; }
                set { variables.ViewName = value; this.NotifyPropertyChanged("ViewName"); }
            }

            public string Description
            {
                get { return variables.Description; }
                set { variables.Description = value; this.NotifyPropertyChanged("Description"); }
            }
        }

        #endregion
    }
}
