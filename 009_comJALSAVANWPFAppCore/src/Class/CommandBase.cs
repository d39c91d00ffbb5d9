/*
 * Wraps two callbacks as a WPF ICommand. Execute and CanExecute forward to the stored delegates
 * and pass the command itself, so a handler can read its Name, Model or Parameter. The model
 * constructor takes the model's OnExecuteCommand and OnCanExecuteCommand, and the other
 * constructor takes explicit delegates. CanExecuteChanged is tied to
 * CommandManager.RequerySuggested, so UpdateCanExecuteState makes WPF re-query every command.
 */
using System;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class CommandBase : ICommand
    {
        public ModelBase Model { get; set; }
        public string Name { get; set; }
        public object Parameter { get; set; }

        public CommandBase(ModelBase model, string name)
        {
            this.Name = name;
            this.Model = model;
            this._execute = model.OnExecuteCommand;
            this._canExecute = model.OnCanExecuteCommand;
        }
        /// <summary>
        /// Model stays null with this constructor, so handlers used here should not rely on
        /// cb.Model.
        /// </summary>
        public CommandBase(string name, ICommandOnExecute onExecuteMethod, ICommandOnCanExecute onCanExecuteMethod)
        {
            Name = name;
            _execute = onExecuteMethod;
            _canExecute = onCanExecuteMethod;
        }
        #region ICommand Members  
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        public bool CanExecute(object parameter)
        {
            return _canExecute(this, parameter);
        }
        public void Execute(object parameter)
        {
            _execute(this, parameter);
        }
        public void UpdateCanExecuteState()
        {
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion
        private ICommandOnExecute _execute;
        private ICommandOnCanExecute _canExecute;

        public delegate bool ICommandOnCanExecute(CommandBase cb, object parameter);
        public delegate void ICommandOnExecute(CommandBase cb, object parameter);
    }
}
