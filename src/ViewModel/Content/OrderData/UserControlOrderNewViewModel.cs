/*
 * View model of a modal dialog that asks for a name when creating an order, project or production
 * order, or when saving under a new name. The constructor's mode from 0 to 3 picks the translated
 * title and label and later the existence check, error title and help topic. NextCommand checks
 * the name for illegal characters, then length, then the database, and closes with a true result
 * only when no entry of that name exists; each failed step shows a message box and keeps the
 * dialog open. CancelCommand closes it with a false result.
 */
using ElementManagerControl.View.OrderData;
using WPFFramework.HelperClassen;
using WPFFramework.HelperClassen.Database;
using imos.Data;
using imos.MVVMHelper;
using System;
using System.Windows;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    public class UserControlOrderNewViewModel : ViewModelBaseTranslate
    {
        #region Constructor
        /// <summary>
        ///     Initializes a new instance of the UserControlOrderNewViewModel class.
        /// </summary>        
        public UserControlOrderNewViewModel( UserControlOrderNew _view,
                                             int iMode,
                                             string _illegalCharacters,
                                             string _ordername,
                                             int _iParent,
                                             bool _bEnableEdit)
        {
            _DlgView = _view;
            ServiceLocator.TryResolve(out _sqlConnect);

            _dlgnext = Translate(3002, "Erstellen");

            if (iMode == 0)
            { // New order
                _dlgtitel = Translate(19070, "Neuer Auftrag");
                _labelname = Translate(5538, "Auftragsname");
            }
            if (iMode == 1)
            { // New project
                _dlgtitel = Translate(19055, "Neues Projekt");
                _labelname = Translate(6052, "Projekt");
            }
            if (iMode == 2)
            {
                _dlgtitel = Translate(19057, "Speichern unter");
                _labelname = Translate(5538, "Auftragsname");
            }

            if( iMode == 3)
            {
                _dlgtitel = Translate(19631, "Neuer Betriebsauftrag");
                _labelname = Translate(19627, "Betriebsauftrag");
            }

            IsEditEnabled = _bEnableEdit;
            NewName = _ordername;
            ParentID = _iParent;
            IllegalChars = _illegalCharacters;
            DlgMode = iMode;

            // Focus is requested through the UI dispatcher, so it is set after the constructor has
            // returned rather than during construction.
            UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
            {
                IsNameEditBoxFocused = true;
            }));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Bound flag that moves keyboard focus to the name box; set to true once after
        /// construction.
        /// </summary>
        public bool IsNameEditBoxFocused
        {
            get => _isNameEditBoxFocused;
            set => SetProperty(ref _isNameEditBoxFocused, value, () => IsNameEditBoxFocused);
        }

        /// <summary>
        ///     The <see cref="DialogTitel" /> property's name.    
        /// </summary>
        private string _dlgtitel;
        public string DialogTitel
        {
            get => _dlgtitel;

            set => SetProperty(ref _dlgtitel, value, () => DialogTitel);
            
        }

        /// <summary>
        ///     The <see cref="DialogNext" /> property's name.    
        /// </summary>
        private string _dlgnext;
        public string DialogNext
        {
            get => _dlgnext;

            set => SetProperty(ref _dlgnext, value, () => DialogNext);
            
        }
        /// <summary>
        ///     The <see cref="DlgMode" /> property's name.    
        /// </summary>
        private int _dlgmode;
        /// <summary>
        /// Mode 0 new order, 1 new project, 2 save as, 3 new production order; drives the checks,
        /// message titles and help topic.
        /// </summary>
        public int DlgMode
        {
            get => _dlgmode;

            set => SetProperty(ref _dlgmode, value, () => DlgMode);
        }

        /// <summary>
        ///     The <see cref="IllegalChars" /> property's name.         
        /// </summary>
        private string _illegal;
        /// <summary>
        /// Characters the name must not contain; they are also listed in the error message.
        /// </summary>
        public string IllegalChars
        {
            get => _illegal;
            set => SetProperty(ref _illegal, value, () => IllegalChars);
        }

        /// <summary>
        ///     The <see cref="SetLabelName" /> property's name.         
        /// </summary>
        private string _labelname;
        public string SetLabelName
        {
            get => _labelname;
            set => SetProperty(ref _labelname, value, () => SetLabelName);
        }

        /// <summary>
        ///     The <see cref="NewName" /> property's name.    
        /// </summary>
        private string _newname;
        public string NewName
        {
            get => _newname;
            set => SetProperty(ref _newname, value, () => NewName);
        }

        /// <summary>
        ///     The <see cref="ParentID" /> property's name.    
        /// </summary>
        private int _parentid;
        /// <summary>
        /// Parent id passed to the folder and order existence checks; the production order check
        /// does not use it.
        /// </summary>
        public int ParentID
        {
            get => _parentid;
            set => SetProperty(ref _parentid, value, () => ParentID);
        }

        /// <summary>
        ///     The <see cref="IsEditEnabled" /> property's name.    
        /// </summary>
        private bool _iseditenabled;
        public bool IsEditEnabled
        {
            get => _iseditenabled;
            set => SetProperty(ref _iseditenabled, value, () => IsEditEnabled);
        }
        #endregion

        #region Commands

        private RelayCommand _nextCommand;
        /// <summary>
        /// Created on first access and registered in the base class's Commands collection; Cancel
        /// and Help follow the same pattern.
        /// </summary>
        public RelayCommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                {
                    _nextCommand = new RelayCommand(NextCommandMethod);
                    Commands.Add(_nextCommand);
                }
                return _nextCommand;
            }
        }

        /// <summary>
        /// Checks run in order: illegal characters, then at most 30 characters, then duplicates. A
        /// 31-character name with no illegal characters gets the length message without any
        /// database query.
        /// </summary>
        private void NextCommandMethod(object param)
        {
            int iTestOrder = -1;
            int iTestElements = 0;
            DatabaseHelper sqlConnect = new DatabaseHelper(_sqlConnect);

            if (NewName.ValidateString(IllegalChars))
            {
                if (NewName.Length <= 30)
                {
                    // Modes 0 and 2 query OrderExists with type code 173, mode 1 queries
                    // FolderExists with 1000001 and the parent id, and mode 3 queries
                    // ProductionOrderExists by name only.
                    int imos_itype = 173;
                    bool bOrderExist = false;

                    if (DlgMode == 1)
                    {
                        imos_itype = 1000001;
                        bOrderExist = sqlConnect.FolderExists(NewName, imos_itype, ParentID);
                    }
                    else if (DlgMode == 3)
                    {
                        bOrderExist = sqlConnect.ProductionOrderExists(NewName);
                    }
                    else
                    {
                        bOrderExist = sqlConnect.OrderExists(NewName, imos_itype, ParentID,
                            ref iTestOrder, ref iTestElements);
                    }

                    // Only a name with no existing entry closes the dialog with DialogResult true.
                    if (!bOrderExist)
                    {
                        _DlgView.DialogResult = true;
                        _DlgView.Close();
                    }
                    else
                    {
                        // Message box title follows the mode; mode 0 and unknown modes keep the
                        // new-order text.
                        string strFehler1 = Translation.Translate(19133, "Neuer Auftrag");

                        if (DlgMode == 1)
                            strFehler1 = Translation.Translate(19055, "Neues Projekt");

                        if (DlgMode == 2)
                            strFehler1 = Translation.Translate(19057, "Speichern unter");

                        if (DlgMode == 3)
                            strFehler1 = Translation.Translate(19631, "Neuer Betriebsauftrag");

                        string strFehlermeldung = Translation.Translate(19132, "Der Name wurde schon vergeben");
                        string sIdentifier = null;

                        MessageBoxHelper msgBox = new MessageBoxHelper(strFehler1, strFehlermeldung, MessageBoxImage.Hand, sIdentifier);

                        msgBox.ShowOKBox();
                    }
                }
                else
                {
                    // Same mode-based title for the length error.
                    string strFehlermeldung = Translation.Translate(19133, "Neuer Auftrag");

                    if (DlgMode == 1)
                        strFehlermeldung = Translation.Translate(19055, "Neues Projekt");

                    if (DlgMode == 2)
                        strFehlermeldung = Translation.Translate(19057, "Speichern unter");

                    if (DlgMode == 3)
                        strFehlermeldung = Translation.Translate(19631, "Neuer Betriebsauftrag");

                    string strFehler1 = Translation.Translate(19556, "Der gewählte Auftragsame zu lang.\nDieser darf maximal 30 Zeichen enthalten.");
                    string sIdentifier = null;

                    MessageBoxHelper msgBox = new MessageBoxHelper(strFehlermeldung, strFehler1, MessageBoxImage.Hand, sIdentifier);

                    msgBox.ShowOKBox();
                }
            }
            else
            {
                string strFehlermeldung = Translation.Translate(19133, "Neuer Auftrag");

                if (DlgMode == 1)
                    strFehlermeldung = Translation.Translate(19055, "Neues Projekt");

                if (DlgMode == 2)
                    strFehlermeldung = Translation.Translate(19057, "Speichern unter");

                if (DlgMode == 3)
                    strFehlermeldung = Translation.Translate(19631, "Neuer Betriebsauftrag");

                // The illegal characters are inserted into the translated text at {0}.
                string strFehler1 = string.Format(Translation.Translate(20586, "Der Name enthält unerlaubte Zeichen!\n\rEin Name darf keines der folgenden Zeichen enthalten: {0} "), IllegalChars);
                string sIdentifier = null;

                MessageBoxHelper msgBox = new MessageBoxHelper(strFehlermeldung, strFehler1, MessageBoxImage.Hand, sIdentifier);
                msgBox.ShowOKBox();
            }
        }

        private RelayCommand _cancelCommand;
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

        /// <summary>
        /// Closes without any check and with DialogResult false.
        /// </summary>
        private void CancelCommandMethod(object param)
        {
            _DlgView.DialogResult = false;
            _DlgView.Close();
        }

        private RelayCommand _helpCommand;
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

        /// <summary>
        /// Help topic follows the mode; unknown modes fall back to the new-order topic.
        /// </summary>
        private void HelpCommandMethod(object param)
        {
            InterfaceHelp help = new InterfaceHelp();
            string HelpTopic = "20012";

            if (DlgMode == 0) // Neuer Auftrag
                HelpTopic = "20012";

            if (DlgMode == 1) // Neues Projekt
                HelpTopic = "20013";

            if (DlgMode == 2) // Speichern unter
                HelpTopic = "20015";
            if (DlgMode == 3) // Neuer Betriebsauftrag
                HelpTopic = "20350";

            help.StartHelp(HelpTopic);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Dialog window this model closes by setting DialogResult.
        /// </summary>
        private UserControlOrderNew _DlgView;
        protected ISQLConnect _sqlConnect;
        private bool _isNameEditBoxFocused;
        #endregion
    }
}
