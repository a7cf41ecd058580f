/*
 * Wraps a parameterless callback as an ICommand that can always execute and ignores its command
 * parameter.
 */
using System;
using System.Windows.Input;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class CommandButtonClick : ICommand
    {
        public delegate void OnClick();
        public CommandButtonClick(OnClick onClick)
        {
            this.onClick = onClick;
        }
        private OnClick onClick;

        public bool CanExecute(object parameter)
        {
            return true;
        }
        
        /// <summary>
        /// Empty accessors discard every handler, so CanExecuteChanged is never raised.
        /// </summary>
        public event EventHandler CanExecuteChanged
            {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            onClick();
        }        
    }
}
