/*
 * Shows one manufacturing-info record as a single editable favorite combo box inside a
 * property-grid group. Each constructor sets the name and an Ident bound to the SQL connection,
 * then FillFertigungsinfoGrid reads the record and builds the combo box once, wiring its getter,
 * setter and length lambdas back to the private switch methods below. A name typed into the box
 * goes through SetStringValue, which renames the Ident, keeps the name in _infoName and reads the
 * record again. Copy and paste pass a dictionary keyed "InfoSatz" to and from the combo box, and
 * the box's button posts a navigation message through the message broker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using EnumShare;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using imos.Data;
using ElementManagerControl.Services.Message;
using imos.MVVMHelper;
using imos.Base;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    [Obsolete("Use FavoriteEditableCombobox instead of this.")]
    public class FertigungsinfoViewModel : FlatGroupPropertyViewModel
    {  
        /// <summary>
        /// Keys that the switch-based accessors dispatch on; the combo box is built for INFO_SATZ,
        /// and any key a switch does not handle falls to its default branch.
        /// </summary>
        private enum FIELD_ID { INFO_SATZ, TEILEBEZEICHNUNG, BESTELLNUMMER, PREIS, KOMMENTAR, STUECKLISTE, SCHNITTLISTE, NC_PROGRAMM, NC_NUMMER, KAUFTEIL, IDENTINFO1, IDENTINFO2, IDENTINFO3, IDENTINFO4, IDENTINFO5, FERTIGUNGSCODE, SERIALTEXT, FURNIERID, CAMMAXFLAG }

        /// <summary>
        /// Setting this does not reread anything; the new name takes effect at the next
        /// FillFertigungsinfoGrid, for example through UpdateFertigungsinfoGrid.
        /// </summary>
        public string InfoName 
        {
            get
            {
                return _infoName;
            }
            set
            {
                _infoName = value;
            }
        }

        string _infoName = string.Empty;

        /// <summary>
        /// Copied onto the combo box's FieldId and from there into navigation messages; empty
        /// unless the first constructor supplies it.
        /// </summary>
        string _fieldId;
        EnumShare.SelectedObjItemType? _type;
        ISQLConnect _sqlConnect;
        Ident _ident;
        /// <summary>
        /// Created once by FillFertigungsinfoGrid and kept across property clears:
        /// PropertyListClear adds it back to Properties after destroying the others.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _infoSatz;

        /// <summary>
        /// Set by the third constructor and by UpdateFertigungsinfoGrid.
        /// </summary>
        bool bUseEigenfertigung = false;

        /// <summary>
        /// Returns an empty dictionary when the combo box was never built; otherwise it holds the
        /// single "InfoSatz" entry, hence capacity 1.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            Dictionary<string, object> values = new Dictionary<string, object>(1);

            if (this._infoSatz != null)
            {
                values.Add("InfoSatz", this._infoSatz.GetCopyPasteValue());
            }
            return values;
        }

        public override void SetCopyPasteValue(object valueDict)
        {
            // Pasting needs both an existing combo box and an enabled control; the Enabled check
            // goes through imosLogging.CheckBool together with the message for the disabled case.
            if (this._infoSatz != null && imosLogging.CheckBool(Enabled, CoderE.MV, SeverityE.NoError, "FertigungsinfoViewModel.SetCopyPasteValue(object): Can't paste value (control is not enabled)"))
            {
                // Anything other than a Dictionary<string, object> becomes null and is ignored, as
                // is a dictionary without the "InfoSatz" key.
                Dictionary<string, object> dict = valueDict as Dictionary<string, object>;
                if(dict != null)
                {
                    object pasteValue;
                    if(dict.TryGetValue("InfoSatz", out pasteValue))
                    {
                        this._infoSatz.SetCopyPasteValue(pasteValue);
                        // The pasted value may name another record, so the Ident is read again
                        // after it is set.
                        this.FillFertigungsinfoGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here: _infoName and _ident must be set before SetUniqueId and
        /// FillFertigungsinfoGrid, because ReloadIdentInfo reads both. The caller's fieldId serves
        /// as the unique id and as the combo box's FieldId.
        /// </summary>
        public FertigungsinfoViewModel(ISQLConnect sqlConnect, string infoName, int msg, string label, string fieldId)
        {
            _sqlConnect = sqlConnect;
            _infoName = infoName;

            this.Label = Translate(msg, label);

            this.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_MANUFACTORINGINFORMATION_16);
            this.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_INFO);

            this._ident = new Ident(_sqlConnect);
            _fieldId = fieldId;
            this.SetUniqueId(fieldId, _ident, true);

            FillFertigungsinfoGrid();

            IsExpanderVisible = false;
        }

        /// <summary>
        /// Uses the fixed label text with message number 7190 and FIELD_ID.INFO_SATZ as the unique
        /// id; the combo box gets an empty FieldId.
        /// </summary>
        public FertigungsinfoViewModel(ISQLConnect sqlConnect, string infoName)
        {
            _sqlConnect = sqlConnect;
            _infoName = infoName;

            this.Label = Translate(7190, "Fertigungsinformationen");

            this.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_MANUFACTORINGINFORMATION_16);
            this.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_INFO);

            this._ident = new Ident(_sqlConnect);
            _fieldId = string.Empty;
            this.SetUniqueId(FIELD_ID.INFO_SATZ, _ident, true);

            FillFertigungsinfoGrid();

            IsExpanderVisible = false;
        }

        /// <summary>
        /// Same as the two-argument constructor, but also stores the object type and the
        /// eigenfertigung flag before filling the grid.
        /// </summary>
        public FertigungsinfoViewModel(ISQLConnect sqlConnect, string infoName, EnumShare.SelectedObjItemType? type, bool eigenfertigung)
        {
            this.bUseEigenfertigung = eigenfertigung;

            _sqlConnect = sqlConnect;
            _infoName = infoName;

            this.Label = Translate(7190, "Fertigungsinformationen");

            this.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_MANUFACTORINGINFORMATION_16);
            this.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_INFO);

            this._ident = new Ident(_sqlConnect);
            _fieldId = string.Empty;
            this._type = type;
            this.SetUniqueId(FIELD_ID.INFO_SATZ, _ident, true);

            FillFertigungsinfoGrid();

            IsExpanderVisible = false;
        }

        /// <summary>
        /// Returns -1 without an Ident; otherwise it returns the result of reading the record by
        /// _infoName, or of ReadEmptyFields when the name is null or empty. FillFertigungsinfoGrid
        /// ignores this result.
        /// </summary>
        private int ReloadIdentInfo()
        {
            int res = -1;
            if (_ident != null)
            {
                if (!string.IsNullOrEmpty(_infoName))
                {
                    res = _ident.Read(_infoName);
                }
                else
                {
                    res = _ident.ReadEmptyFields();
                }
            }
            return res;
        }
        private void PropertyListClear()
        {
            this.DestroyProperties(true);
            
            if (_infoSatz != null)
            {
                this.Properties.Add(_infoSatz);
            }
        }

        /// <summary>
        /// Only rereads the Ident; the combo box already exists, so it is not rebuilt.
        /// </summary>
        public void UpdateFertigungsinfoGrid(bool eigenfertigung)
        {
            this.bUseEigenfertigung = eigenfertigung;
            FillFertigungsinfoGrid();
        }

        /// <summary>
        /// Throws NotSupportedException unless T is FIELD_ID and fields is an Ident. Only INFO_SATZ
        /// gets an image; for example, GetImage(_ident, FIELD_ID.KAUFTEIL) returns null.
        /// </summary>
        protected ImageSource GetImage<T>(IimosData fields, T type)
        {
            // The as-cast to FIELD_ID? yields null for a value of any other type, which sends it
            // to the exception above.
            FIELD_ID? field =  type as FIELD_ID?;
            if(field == null || !(fields is Ident))
            {
                throw new NotSupportedException();
            }
            ImageSource imageRes = null;
            switch (field.Value)
            {
                case FIELD_ID.INFO_SATZ:
                    imageRes = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;

                default:
                    break;
            }

            return imageRes;
        }

        /// <summary>
        /// Runs on every reload, but it creates the combo box only on the first call; later calls
        /// just refresh the Ident data that the combo box reads through its getter lambda.
        /// </summary>
        private void FillFertigungsinfoGrid()
        {
            this.ReloadIdentInfo();
            if (this._infoSatz == null)
            {
                // Each lambda casts the model object to Ident. The getter yields ident.Name, the
                // setter routes to SetStringValue, and the length lambda returns the size of the
                // "Name" column as the input limit.
                this._infoSatz = PropertyGridHelperClass.GetFavoriteEditableComboBoxProperty(Label, _ident, FavoriteListType.FertigungsInfo, modelObject => this.GetComboBoxValue(((Ident)modelObject), FIELD_ID.INFO_SATZ) as string, (modelObject, newValue) => this.SetStringValue(((Ident)modelObject), FIELD_ID.INFO_SATZ, newValue), modelObject => this.GetStringLength(((Ident)modelObject), FIELD_ID.INFO_SATZ));
                this._infoSatz.OnButtonClick += infoSatz_OnButtonClick;
                this._infoSatz.FieldId = this._fieldId;
                this._infoSatz.SetImage(_ident, order => this.GetImage(_ident, FIELD_ID.INFO_SATZ));
                this.Properties.Add(this._infoSatz);
                IgnoreDestroyProperties.Add(this._infoSatz);
            }
        }

        /// <summary>
        /// Does nothing unless a broker resolves and the sender is a
        /// FavoriteComboBoxPropertyViewModel. With no selection the folder item is an empty string,
        /// and the combo box itself goes as the history callback handler.
        /// </summary>
        private void infoSatz_OnButtonClick(object sender, EventArgs e)
        {
            IMessageBroker broker = null;
            if (ServiceLocator.TryResolve(out broker))
            {
                FavoriteComboBoxPropertyViewModel fav = sender as FavoriteComboBoxPropertyViewModel;
                if (broker != null && fav != null)
                {
                    NavigateItemMessage nim = null;
                    string item = string.Empty;
                    if (fav.SelectedItem != null)
                    {
                        item = fav.SelectedItem.Name;
                    }
                    nim = new NavigateItemMessage()
                    {
                        HistoryTreeCallbackHandler = fav,
                        CurrentType = SelectedObjItemType.WINFOLDER,
                        FieldId = fav.FieldId,
                        FolderItem = item
                    };
                    nim.NewOne = true;
                    broker.TryReceive<INavigateItemMessage>(nim);
                }
            }
        }

        /// <summary>
        /// Selects by name in the existing combo box and is ignored while it is null.
        /// </summary>
        public void SetFertigungsInfoSatz(string infoSatz)
        {
            if (this._infoSatz != null)
            {
                this._infoSatz.SelectItemByName(infoSatz);
            }
        }
                

        /// <summary>
        /// Only INFO_SATZ maps to a value (ident.Name); other keys return null, and the getter
        /// lambda's as-string cast passes that null through.
        /// </summary>
        private object GetComboBoxValue(IIdent ident, FIELD_ID type)
        {
            object res = null;
            switch (type)
            {
                case FIELD_ID.INFO_SATZ:
                    res = ident.Name;
                    break;

                default:
                    break;
            }
            return res;
        }

        private void SetComboBoxValue(IIdent fields, FIELD_ID type, DataListElement newValue)
        {

        }

        /// <summary>
        /// Writes to this._ident rather than the fields argument; the setter lambda passes _ident,
        /// so both are the same object. Entering "A" sets Name and _infoName to "A", marks the box
        /// changed, and then reads record "A"; an empty entry leads to ReadEmptyFields instead.
        /// </summary>
        private void SetStringValue(IIdent fields, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.INFO_SATZ:
                    this._ident.Name = newValue;
                    this._infoName = newValue;
                    if (this._infoSatz != null)
                    {
                        this._infoSatz.IsChanged = true;
                    }
                    FillFertigungsinfoGrid();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Other keys log the missing case and return 0.
        /// </summary>
        private int GetStringLength(IIdent fields, FIELD_ID type)
        {
            int length = 0;
            switch (type)
            {
                case FIELD_ID.INFO_SATZ:
                    length = ((IimosData)fields).GetFieldInfo("Name").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.MV, SeverityE.NoError, string.Format("FertigungsinfoViewModel.GetStringLength(IIdent, FIELD_ID): type {0} not implemented, res == 0", type));
                    break;
            }
            return length;
        }

        /// <summary>
        /// Each flag maps to true when it is nonzero and to false when it is zero; NC_NUMMER and
        /// unlisted keys return false.
        /// </summary>
        private bool GetCheckBoxValue(IIdent ident, FIELD_ID type)
        {
            bool res = false;
            switch (type)
            {
                case FIELD_ID.STUECKLISTE:
                    res = ident.Bomflag == 0 ? false : true;
                    break;
                case FIELD_ID.SCHNITTLISTE:
                    res = ident.Cutflag == 0 ? false : true;
                    break;
                case FIELD_ID.NC_PROGRAMM:
                    res = ident.Ncflag == 0 ? false : true;
                    break;
                case FIELD_ID.KAUFTEIL:
                    res = ident.Purflag == 0 ? false : true;
                    break;
                case FIELD_ID.CAMMAXFLAG:
                    res = ident.Cammaxflag == 0 ? false : true;
                    break;

                case FIELD_ID.NC_NUMMER:
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Keys without a string mapping here, such as INFO_SATZ and the checkbox flags, return an
        /// empty string.
        /// </summary>
        private string GetStringValue(IIdent ident, FIELD_ID type)
        {
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.TEILEBEZEICHNUNG:
                    res = ident.Typname;
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    res = ident.SOrder;
                    break;
                case FIELD_ID.PREIS:
                    res = ident.Cost;
                    break;
                case FIELD_ID.KOMMENTAR:
                    res = ident.Comment;
                    break;
                case FIELD_ID.NC_NUMMER:
                    res = ident.Ncnumber;
                    break;
                case FIELD_ID.IDENTINFO1:
                    res = ident.Info1;
                    break;
                case FIELD_ID.IDENTINFO2:
                    res = ident.Info2;
                    break;
                case FIELD_ID.IDENTINFO3:
                    res = ident.Info3;
                    break;
                case FIELD_ID.IDENTINFO4:
                    res = ident.Info4;
                    break;
                case FIELD_ID.IDENTINFO5:
                    res = ident.Info5;
                    break;
                case FIELD_ID.FERTIGUNGSCODE:
                    res = ident.Prodcode;
                    break;
                case FIELD_ID.SERIALTEXT:
                    res = ident.Serialtext;
                    break;
                case FIELD_ID.FURNIERID:
                    res = ident.Veneer_ID;
                    break;

                default:
                    break;
            }
            return res;
        }
    }
}
