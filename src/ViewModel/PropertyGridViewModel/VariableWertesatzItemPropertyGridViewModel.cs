/*
 * Represents one value set as a row in the value-set grid, with one editor per variable in the
 * family. It holds the value-set element and a dictionary of Transvar records keyed by variable
 * name. That dictionary is shared by reference with the caller, and this row adds and removes
 * entries in it. Editors are created for the current folder items and kept in step with later
 * additions and removals. The name is validated for illegal characters and uniqueness, saving
 * registers the name with the family value service, and the row commands are forwarded to the
 * parent collection.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler;
using ElementManagerControl.Services;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Variables;
using imos.Data.Services;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Mem;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariableWertesatzItemPropertyGridViewModel : GridRowItemViewModel, IDataErrorInfo, IGridViewRowViewModel, IContextMenuHandler
    {
        private enum OP
        {
            UPDATE = 0,
            INSERT = 1,
            REMOVE = 2
        }

        #region members

        private VariableFieldGenerator _gen;

        private VariableFamilyWerteService _variableFamilyWerteService;

        private IApplicationSettings _settings;

        private DataListElement _wertesatz;
        private Dictionary<string, Transvar> _transvarIdxByFuerVar;
        /// <summary>
        /// The family's variables; the data of the first item's parent gives the family name.
        /// </summary>
        private ObservableCollection<IFolderItem> _folderItems;
        /// <summary>
        /// All value sets of the family, used for the uniqueness check of the name.
        /// </summary>
        private ObservableCollection<DataListElement> _wertesaetze;
        private ArticleXmlGroupPropertyViewModel _articleXmlGroup;
        private VariableWertesatzCollectionGridViewModel _parent;
        private IArticleXmlAttrNamesDataMem _articleXmlAttrNamesDataMem;

        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateCommand;
        private RelayCommand _removeCommand;
        private IEnumerable<object> _menuItems;

        #endregion

        #region properties

        /// <summary>
        /// Lazily creates a default generator when the constructor was given null.
        /// </summary>
        public VariableFieldGenerator Gen
        {
            get { return _gen ?? (_gen = new VariableFieldGenerator { ValueField = "Imoswert", VarHandler = new EmVarHandler(), FavoriteHandler = new EmFavoriteHandler() }); }
        }

        /// <summary>
        /// Resolves the service from the locator; if none is registered, it creates one and
        /// registers it globally so other rows reuse it.
        /// </summary>
        public VariableFamilyWerteService VariableFamilyWerteService
        {
            get
            {
                if (_variableFamilyWerteService == null)
                {
                    ServiceLocator.TryResolve(out _variableFamilyWerteService);
                }

                if (_variableFamilyWerteService == null)
                {
                    _variableFamilyWerteService = new VariableFamilyWerteService();
                    ServiceLocator.AddGlobal(_variableFamilyWerteService);
                }

                return _variableFamilyWerteService;
            }
            set { _variableFamilyWerteService = value; }
        }

        public IApplicationSettings Settings
        {
            get { return _settings ?? (_settings = ServiceLocator.Resolve<IApplicationSettings>()); }
        }

        public string FamilyName
        {
            get
            {
                // First() throws when there are no folder items, and a parent whose data is not an
                // Imos causes a null dereference.
                Imos imos = (_folderItems.First().Parent.Data as Imos);
                return imos.Name;
            }
        }

        public string WertesatzName
        {
            get
            {
                return this.Wertesatz.Name;
            }

            // Name and Key are kept equal. Each Transvar record gets the new name as its Codewert,
            // so the records stay bound to the renamed set, and the article XML option follows the
            // name as well.
            set
            {
                this.Wertesatz.Name = value;
                this.Wertesatz.Key = value;
                DataChanged = true;

                foreach (var item in _transvarIdxByFuerVar)
                {
                    item.Value.Codewert = value;
                }

                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.Opt = value;
                }
            }
        }

        public DataListElement Wertesatz
        {
            get
            {
                return _wertesatz;
            }
            set
            {
                _wertesatz = value;
            }
        }

        public Dictionary<string, Transvar> TransvarIdxByFuerVar
        {
            get { return _transvarIdxByFuerVar; }
        }

        /// <summary>
        /// Maps each variable's folder item to its editor, so a removal finds the right editor.
        /// </summary>
        private Dictionary<IFolderItem, BasePropertyViewModel> _idxProperties = new Dictionary<IFolderItem, BasePropertyViewModel>();
        #endregion


        /// <summary>
        /// All fields are assigned before FillPropertyGrid, because filling reads FamilyName,
        /// WertesatzName and the Transvar dictionary.
        /// </summary>
        public VariableWertesatzItemPropertyGridViewModel(DataListElement wertesatz, Dictionary<string, Transvar> transvarIdxByVar, ObservableCollection<IFolderItem> folderItems, ObservableCollection<DataListElement> wertesaetze, VariableFieldGenerator gen, VariableWertesatzCollectionGridViewModel parent, IArticleXmlAttrNamesDataMem articleXmlAttrNamesDataMem)
        {
            this.Wertesatz = wertesatz;
            _transvarIdxByFuerVar = transvarIdxByVar;
            _folderItems = folderItems;
            _wertesaetze = wertesaetze;
            _folderItems.CollectionChanged += _folderItems_CollectionChanged;
            _gen = gen;
            _parent = parent;
            _articleXmlAttrNamesDataMem = articleXmlAttrNamesDataMem;
            FillPropertyGrid();
        }

        /// <summary>
        /// A Replace reports both new and old items, so the new editors are added and the old ones
        /// removed.
        /// </summary>
        private void _folderItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    AddProperty(item as IFolderItem);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    RemoveProperty(item as IFolderItem);
                }
            }
        }

        private void FillPropertyGrid()
        {
            CreateProperties();
        }

        private void CreateProperties()
        {
            DestroyProperties();

            this.Properties = new ObservableCollection<BasePropertyViewModel>();
            // The article XML group and a spacer row are added only when the article XML feature
            // check passes, and they always come before the variable editors.
            if (DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.IMOS_FEATURE_ARTICLE_XML, HardLockCheckFags.SAVE_CHECK))
            {
                this.Properties.Add(_articleXmlGroup = FillGroupProperty_ArticleXml());
                this.Properties.Add(new EmptyPropertyViewModel());
            }
            FillProperty_WertesatzValues();
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
        }

        private ArticleXmlGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            return new ArticleXmlGroupPropertyViewModel(this.FamilyName, this.WertesatzName, ArticleXmlElementsData.TYPE.TYP, ArticleXmlElementsData.VALUE_TYPE.OPT, _articleXmlAttrNamesDataMem)
            {
                IsExpanderVisible = false
            };
        }

        private void FillProperty_WertesatzValues()
        {
            foreach (IFolderItem item in _folderItems)
            {
                AddProperty(item);
            }
        }

        public Dictionary<IFolderItem, BasePropertyViewModel> IdxProperties
        {
            get { return _idxProperties; }
        }

        private void AddProperty(IFolderItem folderItem)
        {
            // Throws when the item's data is not IImos.
            IImos imos = folderItem.Data as IImos;

            bool transvarNew = false;

            // check Transvar
            if (!_transvarIdxByFuerVar.ContainsKey(imos.Name))
            {
                transvarNew = true;
                Transvar transvar = new Transvar(_sqlConnect);

                transvar.ReadEmptyFields();
                transvar.Typ = imos.Typ;
                transvar.Codewert = this.Wertesatz.Name;
                transvar.Imoswert = string.Empty;
                transvar.Fuer_Var = imos.Name;

                _transvarIdxByFuerVar[imos.Name] = transvar;
            }

            EnumLocalizer enumLocalizer = new EnumLocalizer();

            // The type number is passed as {1} but the format does not use it. A variable named L
            // therefore shows as "L (" followed by the localized type name and ")".
            string labelText = string.Format("{0} ({2})", imos.Name, imos.Typ, enumLocalizer.Translate((IMOSVARIABLELIST_TYPE)(imos.Typ), Convert.ToString(imos.Typ)));

            BasePropertyViewModel propertyViewModel = Gen.GenerateField(labelText, imos.Typ, _transvarIdxByFuerVar[imos.Name], null);

            propertyViewModel.Vorgabe = imos.Wert;

            // Only a freshly created record starts on the variable's default. Its change flags are
            // cleared so that creating the record does not count as a user edit.
            propertyViewModel.IsVorgabeActive = transvarNew;

            if (transvarNew)
            {
                propertyViewModel.DataChanged = false;
                propertyViewModel.IsChanged = false;
            }

            this.Properties.Add(propertyViewModel);

            // Dictionary.Add throws if the same folder item is added twice.
            _idxProperties.Add(folderItem, propertyViewModel);
        }

        private void RemoveProperty(IFolderItem folderItem)
        {
            // The indexer throws KeyNotFoundException for a folder item that never got an editor.
            this.Properties.Remove(_idxProperties[folderItem]);
            _idxProperties.Remove(folderItem);
            _transvarIdxByFuerVar.Remove((folderItem.Data as IImos).Name);
        }

        public Dictionary<string, string> GetCurrentTransvar()
        {
            Dictionary<string, string> transvar = new Dictionary<string, string>();
            foreach (KeyValuePair<IFolderItem, BasePropertyViewModel> item in _idxProperties)
            {
                Transvar transvarItem = item.Value.ImosData as Transvar;
                // A variable still on its default maps to null, and otherwise to its entered
                // value. For example, an edited variable A with value 10 and an untouched variable
                // B give A→"10" and B→null.
                transvar[transvarItem.Fuer_Var] = item.Value.IsVorgabeActive ? null : transvarItem.Imoswert;
            }
            return transvar;
        }

       public Dictionary<string, Transvar> GetCurrentTransvarObjects()
        {
            Dictionary<string, Transvar> transvar = new Dictionary<string, Transvar>();
            foreach (KeyValuePair<IFolderItem, BasePropertyViewModel> item in _idxProperties)
            {
                Transvar transvarItem = item.Value.ImosData as Transvar;
                transvar[transvarItem.Fuer_Var] = transvarItem;
            }
            return transvar;
        }

        public void ResetDataChanged()
        {
            foreach (BasePropertyViewModel item in this.Properties)
            {
                item.DataChanged = false;
                item.IsChanged = false;
            }
            this.DataChanged = false;
        }

        #region IDataHandler

        internal void SaveData(MultiInsertService<Transvar> transvarMultiInsertService)
        {
            // Trimming goes through the setter, so the Transvar codes and article XML option are
            // updated too. The change flag this sets is cleared again by ResetDataChanged at the
            // end.
            this.WertesatzName = this.WertesatzName.Trim();
            this.VariableFamilyWerteService.AddWert(this.FamilyName, this.WertesatzName);

            if (_articleXmlGroup != null)
            {
                _articleXmlGroup.SaveData();
            }

            ResetDataChanged();
        }
        #endregion

        #region IDataErrorInfo

        public string Error
        {
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;

                // Only WertesatzName is validated; the column name is compared case-insensitively,
                // and every other column yields null, meaning no error.
                if (string.Compare(columnName, "WertesatzName", true) == 0)
                {
                    result = ValidateWertesatzName();
                }

                return result;
            }
        }

        #endregion

        protected string ValidateWertesatzName()
        {
            string result = null;

            var illegalCharacters = this.Settings.GetSetting("ILLEGAL_CHARACTERS");
            // The illegal-character check runs only after a change and when the setting exists. If
            // the name passes, or the check is skipped, the uniqueness check runs instead.
            if (DataChanged && illegalCharacters != null && !WertesatzName.ValidateString(illegalCharacters.ToString()))
            {
                result = string.Format(this.Translate(20586, "Der Name enthält unerlaubte Zeichen!\n\rEin Name darf keines der folgenden Zeichen enthalten: {0} "), illegalCharacters);
            }
            else
            {
                string wertesatzNameTrimmed = WertesatzName.Trim();
                // The comparison trims both names, ignores case and skips this set by reference.
                // So "Set A " and "set a" in another set count as a duplicate.
                var item = _wertesaetze.FirstOrDefault(x => (x != _wertesatz) && (string.Compare(x.Name.Trim(), wertesatzNameTrimmed, StringComparison.InvariantCultureIgnoreCase) == 0));
                if (item != null)
                {
                    result = result = string.Format(Translate(26013, "Der Name des Wertesatzes  \"{0}\" ist nicht eindeutig."), WertesatzName);
                }
            }
            // The error flag follows the message that was just computed, so each validation also
            // updates IsError.
            IsError = !string.IsNullOrEmpty(result);

            return result;
        }

        #region Commands

        public RelayCommand AddNewRowCommand
        {
            get
            {
                return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
            }
        }

        private void AddNewRowCommandMethod(object param)
        {
            _parent.CreateNew();
        }

        public RelayCommand DuplicateCommand
        {
            get
            {
                return _duplicateCommand ?? (_duplicateCommand = new RelayCommand(DuplicateCommandMethod));
            }
        }

        private void DuplicateCommandMethod(object param)
        {
            _parent.Duplicate(this);
        }

        public RelayCommand RemoveCommand
        {
            get
            {
                return _removeCommand ?? (_removeCommand = new RelayCommand(RemoveCommandMethod));
            }
        }

        private void RemoveCommandMethod(object param)
        {
            _parent.Remove(this);
            // The name is removed from the family service after the parent drops the row, using
            // the name the row has at that moment.
            VariableFamilyWerteService.RemoveWert(FamilyName, WertesatzName);
        }

        #endregion

        #region dispose

        protected override void Deinitialize()
        {
            base.Deinitialize();

            if (_gen != null)
            {
                // The generator is disposed here, including one passed in through the constructor.
                _gen.Dispose();
            }

            if (_folderItems != null)
            {
                _folderItems.CollectionChanged -= _folderItems_CollectionChanged;
            }

            if (_articleXmlGroup != null)
            {
                _articleXmlGroup.Dispose();
            }
        }

        #endregion

        #region IContextMenuHandler Members

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The menu is built on the first call and cached, so later calls with a different
            // sender get the same items.
            if (_menuItems == null)
            {
                _menuItems = (new GridViewRowContextMenuHandler(this).GetMenuItems(sender));
            }
            return _menuItems;
        }

        #endregion

        #region properties

        public override bool IsExpanded
        {
            get
            {
                return base.IsExpanded;
            }
            set
            {
                // Every assignment, including a collapse, marks this row as the parent's last
                // expanded row.
                _parent.LastExpanded = this;
                base.IsExpanded = value;
            }
        }

        #endregion
    }
}
