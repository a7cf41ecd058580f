/*
 * Group property view model that exposes a button command and relays each execution to the
 * OnButtonClick event.
 */
using imos.MVVMHelper;
using System;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class ExpanderWithButtonPropertyViewModel : GroupPropertyViewModel
    {
        public event EventHandler OnButtonClick;

        private RelayCommand _clickCommand;
        /// <summary>
        /// Created on first access and added to Commands only then, so the command is registered
        /// once.
        /// </summary>
        public RelayCommand ButtonClickCommand
        {
            get
            {
                if (_clickCommand == null)
                {
                    _clickCommand = new RelayCommand(ButtonClickCommandMethod);
                    this.Commands.Add(_clickCommand);
                }
                return _clickCommand;
            }
        }

        /// <summary>
        /// The command parameter is ignored; with no subscribers a click does nothing.
        /// </summary>
        protected void ButtonClickCommandMethod(object prop)
        {
            if (OnButtonClick != null)
            {
                OnButtonClick(this, EventArgs.Empty);
            }
        }
    }
}
