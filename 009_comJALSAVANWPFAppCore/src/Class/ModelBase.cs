using System;
using System.ComponentModel;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Base of every model: property change notice and commands dispatched by name (CommandBase
    /// calls OnExecuteCommand/OnCanExecuteCommand, which raise the events the views attach to).
    /// </summary>
    public class ModelBase : INotifyPropertyChanged, IDisposable
    {
        public delegate void ExecuteCommandHandler(ModelBase model, CommandBase cb, object parameter);
        public delegate bool CanExecuteCommandHandler(ModelBase model, CommandBase cb, object parameter);

        public event ExecuteCommandHandler ExecuteCommand;
        public event CanExecuteCommandHandler CanExecuteCommand;
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises ExecuteCommand with this model as sender.
        /// </summary>
        public void OnExecuteCommand(CommandBase cb, object parameter)
        {
            if (ExecuteCommand != null)
            {
                ExecuteCommand(this, cb, parameter);
            }
        }

        /// <summary>
        /// True when no handler is attached; otherwise every handler must allow the command.
        /// </summary>
        public bool OnCanExecuteCommand(CommandBase cb, object parameter)
        {
            if (CanExecuteCommand == null) return true;
            foreach (CanExecuteCommandHandler handler in CanExecuteCommand.GetInvocationList())
            {
                if (!handler(this, cb, parameter)) return false;
            }
            return true;
        }

        /// <summary>
        /// Detaches every handler so the model no longer keeps its listeners alive.
        /// </summary>
        public virtual void Dispose()
        {
            ExecuteCommand = null;
            CanExecuteCommand = null;
            PropertyChanged = null;
        }
    }

    /// <summary>
    /// INotifyPropertyChanged base for plain notifying classes (UndoManager).
    /// </summary>
    public class NotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Marks a model (main menu models).
    /// </summary>
    public interface IModel
    {
    }

    /// <summary>
    /// Marks the UI part of a view model.
    /// </summary>
    public interface IViewUI
    {
    }
}
