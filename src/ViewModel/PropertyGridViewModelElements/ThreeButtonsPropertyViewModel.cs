/*
 * Property-grid row with up to three buttons. Each button has an action, command, visibility,
 * enabled flag, image path and tooltip, held in parallel three-element arrays. A button starts
 * visible only if an action was passed for it, and all buttons start enabled. Each command is
 * created on first read, added to the base Commands collection, and runs its action when one is
 * set.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using imos.MVVMHelper;
using Newtonsoft.Json;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class ThreeButtonsPropertyViewModel : BasePropertyViewModel
    {
        /// <summary>
        /// Index 0 to 2 stands for buttons 1 to 3 in every array below, and the constructor sizes
        /// each array to three.
        /// </summary>
        private Action[] _buttonsAction;

        private RelayCommand[] _buttonsCommand;

        private bool[] _buttonsVisible;

        private bool[] _buttonsEnabled;

        private String[] _buttonsImagePath;

        private String[] _buttonsToolTip;

        public ThreeButtonsPropertyViewModel(Action button1_Action, Action button2_Action = null, Action button3_Action = null)
        {
            _buttonsAction = new[] { button1_Action, button2_Action, button3_Action };

            // For example, passing only the first two actions gives the visibility flags true,
            // true, false.
            _buttonsVisible = _buttonsAction.Select(item => item != null).ToArray();
            _buttonsEnabled = new[] { true, true, true };
            // Command, image path and tooltip slots start null. Commands are filled in on the
            // first read of the matching ButtonN_Command.
            this._buttonsCommand = new RelayCommand[3];
            this._buttonsImagePath = new string[3];
            this._buttonsToolTip = new string[3];
        }

        
        public RelayCommand Button1_Command
        {
            get
            {
                // Lazy creation builds and registers each command in Commands at most once,
                // however often a binding reads it.
                if (_buttonsCommand[0] == null)
                {
                    _buttonsCommand[0] = new RelayCommand(Button1_CommandMethod);
                    this.Commands.Add(_buttonsCommand[0]);
                }
                return _buttonsCommand[0];
            }
        }

        protected void Button1_CommandMethod(object prop)
        {
            // A null action makes the command do nothing. This matters when a button without an
            // action is made visible through its IsVisible setter.
            if (_buttonsAction[0] != null)
            {
                _buttonsAction[0].Invoke();
            }
        }

        public RelayCommand Button2_Command
        {
            get
            {
                if (_buttonsCommand[1] == null)
                {
                    _buttonsCommand[1] = new RelayCommand(Button2_CommandMethod);
                    Commands.Add(_buttonsCommand[1]);
                }
                return _buttonsCommand[1];
            }
        }

        protected void Button2_CommandMethod(object prop)
        {
            if (_buttonsAction[1] != null)
            {
                _buttonsAction[1].Invoke();
            }
        }

        public RelayCommand Button3_Command
        {
            get
            {
                if (_buttonsCommand[2] == null)
                {
                    _buttonsCommand[2] = new RelayCommand(Button3_CommandMethod);
                    Commands.Add(_buttonsCommand[2]);
                }
                return _buttonsCommand[2];
            }
        }

        protected void Button3_CommandMethod(object prop)
        {
            if (_buttonsAction[2] != null)
            {
                _buttonsAction[2].Invoke();
            }
        }

        public Boolean Button1_IsVisible
        {
            get { return _buttonsVisible[0]; }
            // SetProperty takes the array element by ref, so the slot itself is updated, and the
            // expression names this property for notification.
            set { this.SetProperty(ref _buttonsVisible[0], value, () => Button1_IsVisible); }
        }        
        
        public Boolean Button2_IsVisible
        {
            get { return _buttonsVisible[1]; }
            set { this.SetProperty(ref _buttonsVisible[1], value, () => Button2_IsVisible); }
        }
        public Boolean Button3_IsVisible
        {
            get { return _buttonsVisible[2]; }
            set { this.SetProperty(ref _buttonsVisible[2], value, () => Button3_IsVisible); }
        }

        public Boolean Button1_IsEnabled
        {
            get { return _buttonsEnabled[0]; }
            // Enabled flags ignore the constructor arguments; visibility is the only flag derived
            // from them.
            set { this.SetProperty(ref _buttonsEnabled[0], value, () => Button1_IsEnabled); }
        }

        public Boolean Button2_IsEnabled
        {
            get { return _buttonsEnabled[1]; }
            set { this.SetProperty(ref _buttonsEnabled[1], value, () => Button2_IsEnabled); }
        }

        public Boolean Button3_IsEnabled
        {
            get { return _buttonsEnabled[2]; }
            set { this.SetProperty(ref _buttonsEnabled[2], value, () => Button3_IsEnabled); }
        }

        public String Button1_ImagePath
        {
            get { return _buttonsImagePath[0]; }
            // No default image exists, so the path stays null until assigned.
            set { this.SetProperty(ref _buttonsImagePath[0], value, () => Button1_ImagePath); }
        }

        public String Button2_ImagePath
        {
            get { return _buttonsImagePath[1]; }
            set { this.SetProperty(ref _buttonsImagePath[1], value, () => Button2_ImagePath); }
        }

        public String Button3_ImagePath
        {
            get { return _buttonsImagePath[2]; }
            set { this.SetProperty(ref _buttonsImagePath[2], value, () => Button3_ImagePath); }
        }

        public String Button1_ToolTip
        {
            get { return _buttonsToolTip[0]; }
            // Tooltips likewise start null.
            set { this.SetProperty(ref _buttonsToolTip[0], value, () => Button1_ToolTip); }
        }

        public String Button2_ToolTip
        {
            get { return _buttonsToolTip[1]; }
            set { this.SetProperty(ref _buttonsToolTip[1], value, () => Button2_ToolTip); }
        }

        public String Button3_ToolTip
        {
            get { return _buttonsToolTip[2]; }
            set { this.SetProperty(ref _buttonsToolTip[2], value, () => Button3_ToolTip); }
        }
    }

}
