using System;
using System.Windows.Input;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public class DelegateCommand : ICommand
    {
        private readonly Action _executeAction;
        private readonly Func<bool> _canExecute;

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Only commands built with a canExecute function subscribe to RequerySuggested, so
                // a command that is always enabled never holds a handler on the static
                // CommandManager.
                if (_canExecute != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Constructor for the DelegateCommand class
        /// </summary>
        /// <param name="executeAction">an action that will execute when the command is run</param>
        public DelegateCommand(Action executeAction) :
            this(executeAction, null)
        {
        }

        /// <summary>
        /// Constructor for the DelegateCommand class
        /// </summary>
        /// <param name="executeAction">an action that will execute when the command is run</param>
        /// <param name="canExecute">
        /// A function that is checked when the UI is being changed, 
        /// if it returns false the command becomes disabled
        /// </param>
        public DelegateCommand(Action executeAction, Func<bool> canExecute)
        {
            // The execute action is required; canExecute may be null, meaning the command is
            // always enabled.
            if (executeAction == null)
                throw new ArgumentNullException("executeAction");

            _executeAction = executeAction;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Used to raise the CanExecuteChanged event to indicate that the 
        /// return value of the CanExecute method has changed.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // This asks the CommandManager to requery every command, so CanExecute is re-evaluated
            // for all bound commands, not only this one.
            CommandManager.InvalidateRequerySuggested();
        }

        public bool CanExecute(object parameter)
        {
            // With no canExecute function the command is always executable; the parameter is
            // ignored here and in Execute.
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _executeAction();
        }
    }
}
