/*
 * View for a text prompt. InitParameters fills a bindable model with title, message and starting
 * value, and the header's title binds to that model. OK hands the current value back through the
 * view handler's DialogResult. WindowsHelper.InputBoxTrans creates this view, passes the three
 * values and reads the first stored return object once its window closes with true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.AppCore.Views
{
    /// <summary>
    /// ViewInputBoxTrans.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewInputBoxTrans : Controls.View
    {
        #region ThisModel
        /// <summary>
        /// Each setter raises a change notification under the property's own name, so bound
        /// controls refresh when the text changes.
        /// </summary>
        public class ThisModel : ModelBase
        {
            struct Variables
            {
                internal string Title;
                internal string Message;
                internal string Value;

                public Variables(bool p)
                {
                    Title = null;
                    Message = null;
                    Value = null;
                }
            }
            Variables variables = new Variables(true);

            public string Title
            {
                get
                {
                    return variables.Title;
                }
                set
                {
                    variables.Title = value;
                    NotifyPropertyChanged("Title");
                }
            }

            public string Message
            {
                get
                {
                    return variables.Message;
                }
                set
                {
                    variables.Message = value;
                    NotifyPropertyChanged("Message");
                }
            }

            public string Value
            {
                get
                {
                    return variables.Value;
                }
                set
                {
                    variables.Value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Casts Model, which InitThis sets to a ThisModel in the constructor, so it is usable
        /// right after construction.
        /// </summary>
        public ThisModel thisModel
        {
            get
            {
                return (ThisModel)Model;
            }
        }
        #endregion

        public ViewInputBoxTrans()
        {
            InitializeComponent();

            InitThis();
        }

        void InitThis()
        {
            Model = new ThisModel();
            InItLoaded += new InItLoadedHandler(ViewInputBoxTrans_InItLoaded);
        }

        private void ViewInputBoxTrans_InItLoaded(Controls.View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            // One-way, so the header shows the model's Title but never writes it back.
            cViewHandler.cViewHeader.SetBinding(uViewHeader.TitleProperty, new Binding("Title")
            {
                Source = thisModel,
                Mode = BindingMode.OneWay,
            });
        }

        public override void InitParameters(params object[] parameters)
        {
            // Expects at least three parameters, in the order title, message, value; fewer throws
            // an IndexOutOfRangeException.
            thisModel.Title = parameters[0].Str();
            thisModel.Message = parameters[1].Str();
            thisModel.Value = parameters[2].Str();
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if(cb.Name.Equals("cmdOK"))
            {
                // Only OK returns a value; Cancel closes with false and no return object.
                cViewHandler.DialogResult(true, thisModel.Value);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
        }

    }
}
