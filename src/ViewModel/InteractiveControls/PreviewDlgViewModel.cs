/*
 * Holds the state and commands of a preview dialog. The constructor takes the dialog view and,
 * when an application settings service resolves, builds the viewer page URL from the configured
 * path and enables the front button. Next and Cancel set the view's dialog result to true or false
 * and close it. Help starts help with a fixed topic string, and the label properties return
 * translated texts.
 */
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using imos.MVVMHelper;
using ElementManagerControl.View.InteractiveControls;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class PreviewDlgViewModel : ViewModelBaseTranslate
    {
        IApplicationSettings settings;

        private string _ConfgPath = string.Empty;
        private string _GlobalUrlPath = string.Empty;

        public PreviewDlgViewModel(PreviewDlgView _view)
        {
            _DlgView = _view;

            // If no settings service resolves, PreviewUrl stays null and EnableFrontButton stays
            // false. If one resolves but CONFIGPATH is missing, the URL becomes the empty string
            // and the button is still enabled.
            if (ServiceLocator.TryResolve(out settings))
            {
                object obj = settings.GetSetting("CONFIGPATH");

                if (null != obj)
                {
                    _ConfgPath = obj.ToString();

                    // Adds a trailing backslash so the file name joins the folder correctly: cfg
                    // and cfg\ both give cfg\imos3dviewer\index.html.
                    if (_ConfgPath.EndsWith("\\") == false)
                    {
                        _ConfgPath += "\\";
                    }

                    _GlobalUrlPath = _ConfgPath + "imos3dviewer\\index.html";
                }

                // Both values are written to the fields directly, so no change notice is raised;
                // bindings pick them up when they first read the properties.
                _previewUrl = _GlobalUrlPath;
                _enableFrontButton = true;
            }
        }

        ElementManagerControl.View.InteractiveControls.PreviewDlgView _DlgView;
        /// <summary>
        /// PreviewSelectedIds and PreviewJson are not set anywhere in this class. Callers fill them
        /// through the setters, which notify bindings through SetProperty.
        /// </summary>
        public ObservableCollection<string> PreviewSelectedIds
        {
            get { return _previewSelectedIds; }
            set { SetProperty(ref _previewSelectedIds, value, () => PreviewSelectedIds); }
        }

        private ObservableCollection<string> _previewSelectedIds;

        public string PreviewUrl
        {
            get { return _previewUrl; }
            set { SetProperty(ref _previewUrl, value, () => PreviewUrl); }
        }

        private string _previewUrl;

        public string PreviewJson
        {
            get { return _previewJson; }
            set { SetProperty(ref _previewJson, value, () => PreviewJson); }
        }

        private string _previewJson;

        public bool EnableFrontButton
        {
            get { return _enableFrontButton; }
            set { SetProperty(ref _enableFrontButton, value, () => EnableFrontButton); }
        }

        private bool _enableFrontButton;

        RelayCommand _nextCommand;
        public RelayCommand NextCommand
        {
            get
            {
                // Each command is created on first read and added once to the inherited Commands
                // collection. Cancel and Help follow the same pattern.
                if (_nextCommand == null)
                {
                    _nextCommand = new RelayCommand(NextCommandMethod);
                    Commands.Add(_nextCommand);
                }
                return _nextCommand;
            }
        }

        private void NextCommandMethod(object param)
        {
            // The result is set before Close so that the code that opened the dialog can tell Next
            // from Cancel.
            _DlgView.DialogResult = true;
            _DlgView.Close();
        }

        RelayCommand _cancelCommand;
        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(CancelCommandMethod);
                    Commands.Add(_cancelCommand);
                }
                return _cancelCommand;
            }
        }

        private void CancelCommandMethod(object param)
        {
            _DlgView.DialogResult = false;
            _DlgView.Close();
        }

        RelayCommand _helpCommand;
        public RelayCommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    _helpCommand = new RelayCommand(HelpCommandMethod);
                    Commands.Add(_helpCommand);
                }
                return _helpCommand;
            }
        }

        private void HelpCommandMethod(object param)
        {
            new InterfaceHelp().StartHelp("20006");
        }

        /// <summary>
        /// Each label is read-only and recomputed on every read by passing a numeric key and German
        /// text to Translate.
        /// </summary>
        public string DialogTitel
        {
            get { return Translate(4997, "Vorschau"); }
        }

        public string SetLabelButtonOk
        {
            get { return Translate(5299, "Weiter >"); }
        }

        public string SetLabelButtonCancel
        {
            get { return Translate(7615, "Abbrechen"); }
        }

        public string SetLabelButtonHilfe
        {
            get { return Translate(7820, "Hilfe"); }
        }
    }
}
