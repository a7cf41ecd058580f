/*
 * Holds the editable state of one variable record (Imos) behind a property grid and writes it back
 * to the database. FillPropertyGridByFolderItem loads a working object from the folder item, then
 * CreateProperties builds the 'Basisdaten' group and, depending on type, a value-set group or a
 * used-by group. Two field generators raise data-changed events: a type change regenerates the
 * value field and adds or drops the value-set group, and a value change rebuilds the interactive
 * controls. SaveData, SaveAs and the delete methods persist the working object, and Deinitialize
 * unhooks the generators and disposes the child groups and controls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using imos.Base;
using imos.MVVMHelper;
using imos.Translation;
using ElementManagerControl.HelperClassen;
using WPFFramework.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Variables;
using imos.Data;
using ElementManagerControl.View;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using WPFFramework.Services.VariableResolver;
using WPFFramework.Services.DataChangeLogs;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;
using imos.Data.Services.Data;
using imos.LicenseManager;
using imos.Data.Model.Basisdaten;
using imos.Data.Services;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Interactive;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariablePropertyGridViewModel : RenderDataPropertyGridViewModel
    {
        /// <summary>
        /// Selectors for the string fields routed through Get/SetStringValue: the setter acts only
        /// on KOMMENT and the getter only on KOMMENTAR, both mapping to Optinfo.
        /// </summary>
        private enum FIELD_ID { KOMMENT, KOMMENTAR };

        private IimosFavoriteList _favouriteList;
        private IimosDataList _dataList;
        /// <summary>
        /// Working record edited by the grid; it is read and written by nearly every method here,
        /// and several of them assume it is already loaded.
        /// </summary>
        protected Imos _imos;

        private ImosFolderItem _folderItem;
        public ImosFolderItem FolderItem
        {
            get { return _folderItem; }
            set { _folderItem = value; }
        }

        private bool _saveAsMode;

        /// <summary>
        /// Setting a name that differs from the loaded record's name (CompareTo not zero) switches
        /// SaveAsMode on; setting it back to the same name switches it off.
        /// </summary>
        public override string SaveAsName
        {
            get => base.SaveAsName;
            set
            {
                if (_imos != null)
                {
                    SaveAsMode = _imos.Name.CompareTo(value) != 0;
                }

                base.SaveAsName = value;
            }
        }

        /// <summary>
        /// Write-only switch that guards the value-set group against being lost by a rename and
        /// shows that group only when it applies.
        /// </summary>
        public bool SaveAsMode
        {
            set
            {
                // The question is asked only on the false-to-true transition, so typing further
                // characters of a new name does not ask again.
                if (value && !_saveAsMode)
                {
                    if (_wertesaetzeGroup != null)
                    {
                        if (_wertesaetzeGroup.DataChanged)
                        {
                            String msg = Translate(26060, "Wollen Sie die Familie unter einem anderen Namen speichern? Wenn Sie die Familie unter einem Anderen Namen speichern, gehen Ihre Änderungen in den Wertesätzen verloren.");
                            MessageBoxResult res = new MessageBoxHelper("", msg, MessageBoxImage.Question).ShowYesNoBox();
                            if (res == MessageBoxResult.No)
                            {
                                // The reset is posted through the dispatcher instead of run
                                // inline, because it reassigns SaveAsName from inside that
                                // property's own setter chain; the later call sets SaveAsMode back
                                // to false.
                                UIDispatcher.Dispatcher.BeginInvoke((Action)(() =>
                                {
                                    SaveAsName = _imos.Name;
                                }));
                            }
                        }
                    }
                }

                _saveAsMode = value;

                if (_wertesaetzeGroup != null)
                {
                    // The value-set group is shown only for a FAMILY record that is not being
                    // saved under a new name and whose folder item has at least one sub item.
                    _wertesaetzeGroup.IsVisible = _imos.Typ == (int)imos.Data.Model.Variables.Imos.EType.FAMILY && !value && FolderItem.SubItems != null && FolderItem.SubItems.Count > 0;
                }
            }
        }

        public override void EmptyPropertyGrid()
        {
            FolderItem = null;

            base.EmptyPropertyGrid();
        }

        private IimosAPIInterface _imosApiInterface;
        public IimosAPIInterface ImosApiInterface
        {
            // Resolution is tried again on each get until it returns an instance, so this can
            // still be null when no service is registered.
            get
            {
                if (_imosApiInterface == null)
                {
                    imos.MVVMHelper.ServiceLocator.TryResolve<IimosAPIInterface>(out _imosApiInterface);
                }

                return _imosApiInterface;
            }
        }

        private VariableWertesatzGroupGridViewModel _wertesaetzeGroup;
        private ArticleXmlGroupPropertyViewModel _articleXmlGroup;
        private InteractiveControlHandlerFactory _interactiveControlHandlerFactory;
        public InteractiveControlHandlerFactory InteractiveControlHandlerFactory
        {
            get
            {
                if (_interactiveControlHandlerFactory == null)
                {
                    _interactiveControlHandlerFactory = new InteractiveControlHandlerFactory();
                }
                return _interactiveControlHandlerFactory;
            }
        }

        private IApplicationSettings _settings;
        public IApplicationSettings Settings
        {
            // Unlike the other lookups here this uses Resolve instead of TryResolve, and the
            // result is cached after the first access.
            get => _settings ?? (_settings = imos.MVVMHelper.ServiceLocator.Resolve<IApplicationSettings>());
        }

        private TransvarCollection _transvarColl;
        public TransvarCollection TransvarColl
        {
            get
            {
                if (_transvarColl == null)
                {
                    // Built with the connection current at first access and kept for the lifetime
                    // of the view model.
                    _transvarColl = new TransvarCollection(_sqlConnect);
                }

                return _transvarColl;
            }
        }

        private WPFFramework.ViewModel.BasePropertyViewModel _typField;
        private WPFFramework.ViewModel.BasePropertyViewModel _wertField;

        private imos.Data.Services.Data.ImosData _imosData;
        public imos.Data.Services.Data.ImosData ImosData
        {
            get
            {
                if (_imosData == null)
                {
                    _imosData = new imos.Data.Services.Data.ImosData();
                }
                return _imosData;
            }
            set
            {
                _imosData = value;
            }
        }

        private ReplaceService _replaceService;
        public ReplaceService ReplaceService
        {
            get
            {
                if (_replaceService == null)
                {
                    _replaceService = new ReplaceService();
                }
                return _replaceService;
            }
            set
            {
                _replaceService = value;
            }
        }
        private EnumLocalizer _enumLocalizer;
        public EnumLocalizer EnumLocalizer
        {
            get
            {
                if (_enumLocalizer == null)
                {
                    _enumLocalizer = new EnumLocalizer();
                }
                return _enumLocalizer;
            }
            set
            {
                _enumLocalizer = value;
            }
        }

        private IInteractiveHandler _interactiveHandler;
        public IInteractiveHandler InteractiveHandler
        {
            get { return _interactiveHandler; }
            set
            {
                // Errors from building or swapping the controls are logged and not rethrown, so a
                // failing handler leaves the grid usable.
                try
                {
                    _interactiveHandler = value;

                    if (InteractiveControlTop != null)
                    {
                        InteractiveControlTop.Dispose();
                    }
                    // Top and bottom controls come from the new handler, and the previous controls
                    // are disposed before they are replaced.
                    InteractiveControlTop = InteractiveHandler.Control1;

                    if (InteractiveControlBottom != null)
                    {
                        InteractiveControlBottom.Dispose();
                    }
                    InteractiveControlBottom = InteractiveHandler.Control2;
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.Entwickler, ex);
                }
            }
        }

        private BaseInteracviteControlViewModel _interactiveControlTop;
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get { return _interactiveControlTop; }
            // Disposes the outgoing control before storing the new one, then notifies the view so
            // it rebinds.
            set
            {
                if (_interactiveControlTop != null)
                {
                    _interactiveControlTop.Dispose();
                }
                _interactiveControlTop = value;
                OnPropertyChanged<BaseInteracviteControlViewModel>(() => InteractiveControlTop);
            }
        }

        private BaseInteracviteControlViewModel _interactiveControlBottom;
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set
            {
                if (_interactiveControlBottom != null)
                {
                    _interactiveControlBottom.Dispose();
                }
                _interactiveControlBottom = value;
                OnPropertyChanged<BaseInteracviteControlViewModel>(() => InteractiveControlBottom);
            }
        }

        private VariableFieldGenerator _variableFieldGen;
        private ObservableCollection<DataListElement> _variableTypeList;
        public ObservableCollection<DataListElement> VariableTypeList
        {
            get
            {
                if (_variableTypeList == null)
                {
                    // New folder items and records of UNDEFINED type get the VARIABLE_TYPELIST_NEW
                    // list; all others get VARIABLE_TYPELIST. The result is cached, so
                    // CreateProperties resets it to null to force a fresh choice for the current
                    // item.
                    var temp = _dataList.GetList((StateNew || _imos?.Typ == (int)Imos.EType.UNDEFINED ? IMOSDATALIST_TYPE.VARIABLE_TYPELIST_NEW : IMOSDATALIST_TYPE.VARIABLE_TYPELIST));
                    _variableTypeList = temp;
                }
                return _variableTypeList;
            }
            set => _variableTypeList = value;
        }
        /// <summary>
        /// True only while the folder item exists and is still in the NEW state, meaning it has not
        /// been inserted yet.
        /// </summary>
        public bool StateNew => _folderItem != null && _folderItem.FolderitemState == FOLDERITEM_STATE.NEW;

        public VariablePropertyGridViewModel()
        {
            // Both lists are optional services; if they are not registered the fields stay null,
            // and VariableTypeList would then fail on _dataList.
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        public virtual void LoadImosData(IFolderItem folderItem)
        {
            // The grid edits the result of Clone, not the folder item's Data object itself, so
            // that Data is replaced only when SaveData assigns a new clone back.
            _imos = (((ImosFolderItem)folderItem).Data as Imos).Clone() as Imos;
            // The where list is built from the record as loaded, so SaveData's Update can locate
            // the stored row even after Name has been changed in the grid.
            _whereListForUpdate = _imos.BuildWhereListForUpdate();            
        }
        public virtual void LoadImosData(int _type, string Name)
        {
            if (_imos == null)
            {
                // Creates the record on first use only; later calls re-read into the same object
                // by type and name.
                _imos = new Imos(_sqlConnect);
            }

            _imos.Read(_type, Name);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // With nothing loaded, an empty record of type IMOS is created so the base class
            // always has an item to bind to.
            if (_imos == null)
            {
                _imos = new Imos(_sqlConnect);
                _imos.ReadEmptyFields();
                _imos.Typ = (int) imos.Data.Model.Variables.Imos.EType.IMOS;
            }

            return _imos;
        }

        #region Status

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_imos != null)
            {
                // System records (Sys) are reported as write-protected; any other record gets
                // NONE.
                if (_imos.Sys)
                {
                    flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }

            return flags;
        }
        
        #endregion

        private WhereTemplate[] _whereListForUpdate;

        /// <summary>
        /// Persists the working record when there is no validation error; a NEW folder item is
        /// inserted, anything else is updated with the where list taken at load time or at the last
        /// save.
        /// </summary>
        public void SaveData()
        {
            if (IsError == false && _imos != null)
            {

                _imos.Name = SaveAsName;

                if (FolderItem.FolderitemState == FOLDERITEM_STATE.NEW)
                {
                    _imos.Insert();
                }
                else
                {
                    _imos.Update(_whereListForUpdate);
                }

                // Rebuilt after the write so that the next update matches the values just stored,
                // including a new name.
                _whereListForUpdate = _imos.BuildWhereListForUpdate();

                this.Name = _imos.Name;
                this.FolderItem.FolderitemState = FOLDERITEM_STATE.FOLDERED;
                // Once the record exists in the database its type can no longer be changed in the
                // grid.
                _typField.Enabled = false;

                if (_articleXmlGroup != null)
                {
                    // Name was set from _imos.Name just above, so the old ArticleXml visibility
                    // and attribute rows are removed under the saved name before the group writes
                    // its current rows.
                    new ArticleXmlVisData().Delete(Name, true);
                    new ArticleXmlAttrData().Delete(Name, true);
                    _articleXmlGroup.SaveData();
                }

                if (_wertesaetzeGroup != null)
                {
                    _wertesaetzeGroup.SaveData();
                }

                // Give The Folder Item A Updated Variable
                FolderItem.Data = _imos.Clone();
                // The folder tree is refreshed from a fresh clone, keeping the tree and the grid's
                // working object separate.
                FolderItem.Name = _imos.Name;
                FolderItem.RefreshIcon();
            }
        }

        /// <summary>
        /// Always inserts a new record under newname, and the grid then edits that new record.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_imos != null)
            {
                _imos.Name = newname;
                _imos.Insert();
                _whereListForUpdate = _imos.BuildWhereListForUpdate();
                _typField.Enabled = false;
                this.Name = _imos.Name;

                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.SaveAs(newname);
                }

                // The new folder item sits under the same parent and has the same type;
                // FolderItem.Parent must be set for this to work.
                var newItem = new ImosFolderItem()
                {
                    Data = _imos.Clone(),
                    Parent = FolderItem.Parent,
                    Name = _imos.Name,
                    Type = FolderItem.Type
                };

                FolderItem.Parent.SubItems.Add(newItem);

                FolderItem = newItem;

                if (_wertesaetzeGroup != null)
                {
                    // The value-set group belongs to the original family, so it is disposed and
                    // removed instead of carried over to the copy.
                    _wertesaetzeGroup.Dispose();
                    Properties.Remove(_wertesaetzeGroup);
                }

                FolderItem.RefreshIcon();
            }
        }

        public bool ValidateVariableNesting(string name, IFolderItem folderItem)
        {
            bool ret = true;

            VariableResolverService nestingResolverService = new VariableResolverService
                (new VariableResolverValueService(new ImosData()));

            var item = folderItem.Data as Imos;
            // Checks how the working record's own name and value resolve, following references at
            // most 100 levels deep; any status other than OK counts as a nesting failure.
            VariableInfo info = nestingResolverService.GetNestingInfo(_imos.Name, _imos.Wert, 100);
            if (info.Status != VariableInfo.EStatus.OK)
            {
                ret = false;
                string title = _imos.Name;
                // Fills the VARNAME and VARTYP placeholders of the translated text with the record
                // name and the localized type name before showing the error box.
                string text = ReplaceService.Replace
                    (this.Translate(1503, "Rekursionsüberlauf bei Wertbestimmung der Variable <VARNAME> vom Typ <VARTYP>.\nBenutze <STANDARD>. Bitte prüfen.")
                    , new Dictionary<string, string>
                    {
                        { "VARNAME", _imos.Name },
                        { "VARTYP", EnumLocalizer.Translate(((IMOSVARIABLELIST_TYPE)_imos.Typ), _imos.Typ.ToString()) },
                    });
                var msgBox = new MessageBoxHelper(title, text, MessageBoxImage.Error);
                msgBox.ShowOKBox();
            }
            return ret;
        }

        public void Reset()
        {
        }

        public bool DeleteData()
        {
            bool ret = false;
            // Reports success only when the delete affected at least one row; with nothing loaded
            // it returns false.
            if (_imos != null && _imos.Delete() > 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Removes a variable and the data attached to it by name, returning true in every case.
        /// </summary>
        public static bool DeleteData(ISQLConnect sqlConnect, IFolderItem folderItem, bool temporary)
        {
            bool ok = true;

            if (ok == true)
            {
                var imosData = folderItem.Data as Imos;

                var transvarData = new TransvarData();
                // The translation-variable rows are read before the delete so that change-log
                // entries can still be written for them afterwards.
                var transvarCache = transvarData.GetTransvarListForVar(imosData.Name);

                if (transvarData.DeleteForVar(imosData.Name) > 0)
                {
                    // Log entries are buffered and written in batches of 200 where the environment
                    // allows multi-row inserts, otherwise one at a time; Flush writes the
                    // remainder.
                    var logBuffer = new MultiInsertService<DataChangeLog>(new WPFFramework.Services.EnvironmentService().IsSqlMultiInsertAllowed ? 200 : 1);
                    var handler = new TransvarDataChangeLogService();
                    foreach (var item in transvarCache)
                    {
                        logBuffer.Add(handler.CreateLogForDelete(item).PreInsert());
                    }
                    logBuffer.Flush();
                }

                var imosData1 = new ImosData();
                // The variable itself is deleted by name with a fresh data service, independent of
                // the transvar step above.
                imosData1.DeleteByName(imosData.Name);

                if (imosData.Typ == (int)Imos.EType.FAMILY)
                {
                    VariableFamilyWerteService familyService = null;
                    //Family
                    if (imos.MVVMHelper.ServiceLocator.TryResolve(out familyService))
                    {
                        familyService.RemoveFamily((folderItem.Data as Imos).Name);
                    }
                }
            }

            return ok;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // The 'as FIELD_ID?' test is null for any T other than FIELD_ID, so foreign keys or
            // non-IImos data raise NotSupportedException.
            FIELD_ID? temp = type as FIELD_ID?;
            if (temp.HasValue == false || fields is IImos == false)
            {
                throw new NotSupportedException();
            }

            if (fields is IImos)
            {
                SetStringValue(fields as IImos, temp.Value, newValue);
            }
        }

        /// <summary>
        /// Only KOMMENT writes Optinfo; any other FIELD_ID value leaves the record unchanged.
        /// </summary>
        private void SetStringValue(IImos imos, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.KOMMENT:
                    imos.Optinfo = newValue;
                    break;
            }
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? temp = type as FIELD_ID?;
            if (temp.HasValue == false || fields is IImos == false)
            {
                throw new NotSupportedException();
            }

            return GetStringValue(fields as IImos, temp.Value);
        }

        private string GetStringValue(IImos fields, FIELD_ID type)
        {
            // Starts from an empty string, which is what every FIELD_ID other than KOMMENTAR
            // returns.
            string ret = string.Empty;

            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    ret = fields.Optinfo;
                    break;
            }

            return ret;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // This grid defines no field images, so null is returned for every key.
            ImageSource image = null;
            return image;
        }

        #region Fill-PropertyGrid

        public override void FillPropertyGridByFolderItem(IFolderItem folderItem, object data)
        {            
            // Only ImosFolderItem is accepted; any other folder item type throws before any data
            // is loaded.
            NameEnabled = true;
            this.Data = data;
            this._folderItem = folderItem as ImosFolderItem;
            if (_folderItem == null)
            {
                throw new Exception("TODO");
            }            
            LoadImosData(folderItem);

            if (_imos != null)
            {
                this.Name = _imos.Name;
                // Names are limited to 28 characters in the grid.
                this.NameMaxLength = 28;
            }

            // The interactive controls are built for the loaded record before the property groups,
            // so the handler is ready when the grid first shows.
            this.InteractiveHandler = this.InteractiveControlHandlerFactory.Create(_imos as IImos);
            CreateProperties();            
        }

        public override void FillPropertyGrid(string name)
        {
            throw new NotImplementedException();            
        }

        public void CreateProperties()
        {
            // Clearing the cache makes the type list fit the current item's NEW/UNDEFINED state.
            VariableTypeList = null;
            var properties = new ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel>();
            IimosAPIInterface _imosApiInterface;
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosAPIInterface>(out _imosApiInterface);

            // Basisdaten always comes first, because it creates _wertField, which the value-set
            // group reads.
            var vartypeList = FillGroupProperty_Basisdaten();
            properties.Add(vartypeList);

            if (_wertesaetzeGroup != null)
            {
                // Any group from the previously shown item is disposed before it can be replaced.
                _wertesaetzeGroup.Dispose();
            }
            _wertesaetzeGroup = null;

            // Value sets are offered only for a family that already has sub items in the folder
            // tree.
            if (_imos.Typ == (int)Imos.EType.FAMILY && _folderItem != null && _folderItem.SubItems != null && _folderItem.SubItems.Count > 0)
            {
                _wertesaetzeGroup = this.FillGroupProperty_Wertesaetze();
                properties.Add(_wertesaetzeGroup);
            }

            if (_imos.Typ != (int)Imos.EType.FAMILY)
            {
                // Non-family records get a used-by group; families get none.
                AddDbUsedByGroup(properties, _imos);
            }

            // The old property collection is torn down before the new one is assigned, and both
            // notifications let the view rebind and reevaluate visibility.
            DestroyProperties();
            this.Properties = properties;
            OnPropertyChanged<ObservableCollection<BasePropertyViewModel>>(() => this.Properties);

            OnPropertyChanged<Visibility>(() => PropertyGridVisible);
        }

        FieldGenerator _gen;
        GroupPropertyViewModel _basisdatenGroup;

        /// <summary>
        /// Erstellt die Gruppe <b>'Basisdaten'</b> im PropertyGrid.<br>
        /// und fügt diese unter <b>_basisdatenGroup</b> hinzu
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupProperty_Basisdaten()
        {
            // Without a loaded record the group is returned empty and only carries its label.
            var group = new GroupPropertyViewModel();

            group.Label = this.Translate(26008, "Basisdaten");

            if (_imos != null)
            {
                // Unhooks and disposes the previous generator so a rebuilt grid does not get
                // events from old fields.
                DeinitializeGen();
                // _gen builds the fixed fields (comment, category, type), and its events drive
                // type changes in gen_OnDataChanged.
                _gen = new FieldGenerator()
                {
                    FavoriteHandler = new EmFavoriteHandler(),
                    VarHandler = new EmVarHandler(),
                };

                _gen.OnDataChanged += gen_OnDataChanged;

                // A separate generator builds the value field, whose editor depends on the
                // variable type, so value edits can be handled apart from type edits.
                _variableFieldGen = new VariableFieldGenerator()
                {
                    FavoriteHandler = new EmFavoriteHandler(),
                    VarHandler = new EmVarHandler(),
                };

                _variableFieldGen.OnDataChanged += _variableFieldGen_OnDataChanged;
                
                //Kommentar
                group.Properties.Add(_gen.GenerateFieldStringMultiline(_msgFile.Translate(9362, "Kommentar"), _imos, "Optinfo"));

                var categories = ImosData.GetCategories();
                group.Properties.Add(_gen.GenerateFieldEditableStringComboBox(_msgFile.Translate(9199, "Kategorie"), _imos, categories, "Category"));

                //Typ List
                if (_imos.Typ != (int)Imos.EType.FAMILY && StateNew && Data == null || _imos.Typ == (int)Imos.EType.UNDEFINED)
                {
                    _typField = _gen.GenerateFieldList(_msgFile.Translate(1218, "Typ"), _imos, VariableTypeList, "Typ");
                }
                else
                {
                    _typField = new InfoTextBoxPropertyViewModel()
                    {
                        Label = _msgFile.Translate(1218, "Typ"),
                        Value = EnumLocalizer.Translate(((IMOSVARIABLELIST_TYPE)_imos.Typ), _imos.Typ.ToString())
                    };
                }
                group.Properties.Add(_typField);
                
                _wertField = _variableFieldGen.GenerateField(_msgFile.Translate(1215, "Wert - Vorgabewert"), _imos.Typ, _imos, "Wert");
                // Families keep their values in value sets, so the single default-value field is
                // hidden for them.
                _wertField.IsVisible = _imos.Typ != (int)Imos.EType.FAMILY;

                group.Properties.Add(_wertField);

                // The ArticleXml group appears only when the hardlock reports the ArticleXml
                // feature, and an empty row goes before it as a spacer.
                if (DongleHelperClass.FeatureIdExistsEx(WPFFramework.Services.HardlockFeatureId.ArticleXml, WPFFramework.Services.HardLockCheckFags.Common))
                {
                    group.Properties.Add(new EmptyPropertyViewModel());
                    group.Properties.Add(_articleXmlGroup = FillGroupProperty_ArticleXml());
                }
            }

            _basisdatenGroup = group;
            return group;
        }

        private void _variableFieldGen_OnDataChanged(object sender, DataChangedEventArgs e)
        {
            string valueField = e.ValueField;

            // Only a changed value rebuilds the interactive controls; errors from that rebuild are
            // swallowed so editing continues.
            if (valueField == "Wert")
            {
                try
                {
                    InteractiveHandler = InteractiveControlHandlerFactory.Create(_imos as IImos);
                }
                catch
                {

                }
            }
        }

        private ArticleXmlGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            // Built for the current name and type; the type is updated later through SetTypes when
            // the user changes it.
            ArticleXmlGroupPropertyViewModel group = ArticleXmlGroupPropertyViewModel.Create(_imos.Name, string.Empty, (IMOSVARIABLELIST_TYPE)_imos.Typ, null);
            group.IsExpanderVisible = false;
            return group;
        }

        private void gen_OnDataChanged(object sender, DataChangedEventArgs e)
        {
            string valueField = e.ValueField;
            // A type change replaces the value field in the same position, because the editor for
            // the old type no longer fits the new type.
            if (valueField == "Typ")
            {
                int index = _basisdatenGroup.Properties.IndexOf(_wertField);
                // The old value is cleared because it may not be valid for the new type.
                _imos.Wert = "";
                _wertField = _variableFieldGen.GenerateField(_msgFile.Translate(1215, "Wert - Vorgabewert"), _imos.Typ, _imos, "Wert");
                _basisdatenGroup.Properties[index] = _wertField;


                // e.Value must parse as an IMOSVARIABLELIST_TYPE name or number, or Enum.Parse
                // throws.
                IMOSVARIABLELIST_TYPE type = (IMOSVARIABLELIST_TYPE)Enum.Parse(typeof(IMOSVARIABLELIST_TYPE), e.Value.ToString());


                if (type == IMOSVARIABLELIST_TYPE.FAMILY)
                {
                    // The value-set group is added only when sub items exist, while the value
                    // field is hidden for any family.
                    if (_folderItem != null && _folderItem.SubItems != null && _folderItem.SubItems.Count > 0)
                    {
                        _wertesaetzeGroup = this.FillGroupProperty_Wertesaetze();
                        Properties.Add(_wertesaetzeGroup);
                    }
                    _wertField.IsVisible = false;
                }
                else
                {
                    if (_wertesaetzeGroup != null)
                    {
                        // Switching away from FAMILY drops the value-set group from the grid.
                        Properties.Remove(_wertesaetzeGroup);
                        _wertesaetzeGroup = null;
                    }
                    _wertField.IsVisible = true;
                }

                // The ArticleXml group, if present, is told the new type so it can adjust to it.
                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.SetTypes(type);
                }

                // The folder icon depends on the data just changed, so it is redrawn.
                FolderItem.RefreshIcon();
            }
        }

        private VariableWertesatzGroupGridViewModel FillGroupProperty_Wertesaetze()
        {
            // The value-set grid gets the entries of the value field's combo box as its choices,
            // so _wertField must be a ComboBoxPropertyViewModel here.
            VariableWertesatzGroupGridViewModel group = new VariableWertesatzGroupGridViewModel(_folderItem, (_wertField as ComboBoxPropertyViewModel).Items);

            // Hidden when there are no sub items, matching the visibility rule in SaveAsMode.
            if (_folderItem.SubItems == null || _folderItem.SubItems.Count <= 0)
            {
                group.IsVisible = false;
            }
            return group;
        }

        #endregion

        #region Event-Handling

        /// <summary>
        /// Wird aufgerufen,
        /// wenn ein Property im PropertyGrid den Focus erhält.
        /// </summary>
        /// <param name="selected"></param>
        protected override void OnFocusedItem(object selected)
        {
            // The argument must be a PropertyItemFocusedMessage; its focused item picks which data
            // the interactive controls show.
            PropertyItemFocusedMessage msg = selected as PropertyItemFocusedMessage;
            var data = msg.FocusedItem.ImosData;
            IInteractiveHandler handler = null;
            if (data is Transvar)
            {
                Transvar transvar = data as Transvar;
                // With the default value active, the controls are built from the transvar type and
                // that default value instead of from the transvar itself.
                if (msg.FocusedItem.IsVorgabeActive)
                {
                    handler = InteractiveControlHandlerFactory.Create((IMOSVARIABLELIST_TYPE)transvar.Typ, msg.FocusedItem.Vorgabe.ToString());
                }
                else
                {
                    handler = InteractiveControlHandlerFactory.Create(transvar);
                }
            }
            else if (data is Imos)
            {
                handler = this.InteractiveControlHandlerFactory.Create((data as Imos));
            }
            else
            {
                // Focus on anything that is neither a transvar nor a variable falls back to the
                // record being edited.
                handler = InteractiveControlHandlerFactory.Create(_imos as IImos);
            }
            this.InteractiveHandler = handler;
        }

        #endregion Event-Handling

        #region WPFFramework.ViewModel.BasePropertyViewModel Members 

        public string Error
        {
            get { return string.Empty; }
        }

        #endregion

        protected override void Deinitialize()
        {
            // Tears down what this grid created: generator events first, then the child groups and
            // the two interactive controls.
            base.Deinitialize();

            DeinitializeGen();

            if (_variableFieldGen != null)
            {
                _variableFieldGen.OnDataChanged -= _variableFieldGen_OnDataChanged;
            }

            if (_wertesaetzeGroup != null)
            {
                _wertesaetzeGroup.Dispose();
            }

            if (_articleXmlGroup != null)
            {
                _articleXmlGroup.Dispose();
            }

            if (InteractiveControlTop != null)
            {
                InteractiveControlTop.Dispose();
            }

            if (InteractiveControlBottom != null)
            {
                InteractiveControlBottom.Dispose();
            }
        }

        /// <summary>
        /// Only _gen is detached here; _variableFieldGen is unhooked separately in Deinitialize.
        /// </summary>
        protected void DeinitializeGen()
        {
            if (_gen != null)
            {
                _gen.OnDataChanged -= gen_OnDataChanged;
                _gen.Dispose();
            }
        }
    }
}
