using System;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field with a button beside it; a click raises OnButtonClick with this field as sender.
    /// TextBoxEnabled locks the text alone, so the value can be left to the button.
    /// </summary>
    public class TextBoxWithButtonPropertyViewModel : TextBoxPropertyViewModel, IButtonClickable
    {
        private bool _textBoxEnabled = true;
        private string _buttonText = "...";
        private RelayCommand _buttonCommand;

        public event EventHandler OnButtonClick;

        public bool TextBoxEnabled
        {
            get { return _textBoxEnabled; }
            set { SetProperty(ref _textBoxEnabled, value, () => TextBoxEnabled); }
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set { SetProperty(ref _buttonText, value, () => ButtonText); }
        }

        public RelayCommand ButtonCommand
        {
            get
            {
                if (_buttonCommand == null)
                {
                    _buttonCommand = new RelayCommand(ButtonCommandMethod);
                    Commands.Add(_buttonCommand);
                }
                return _buttonCommand;
            }
        }

        private void ButtonCommandMethod(object param)
        {
            OnButtonClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
