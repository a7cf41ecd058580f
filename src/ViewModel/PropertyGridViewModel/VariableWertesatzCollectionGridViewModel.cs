/*
 * Shows and saves the value sets of one folder item: it reads the item's transvar rows, groups
 * them by value-set code and variable, and builds one child row view model for each entry in the
 * shared value-set list. After loading, FillPropertyGridByFolderItem stores a snapshot of the
 * children's values in _savedTransvar. SaveData compares a new snapshot with that baseline to
 * insert, update and delete rows and write change logs, then makes the new snapshot the baseline.
 * CreateNew, Duplicate and Remove change the child collection and the shared list together. Error
 * and change state are collected from the children.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler;
using ElementManagerControl.Services;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.Data.Services;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using imosLibrary.imos.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.Services;
using WPFFramework.Services.DataChangeLogs;
using WPFFramework.Services.FolderTree;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariableWertesatzCollectionGridViewModel : GridRowItemViewModel, IGridExpandedStateRows
    {
        /// <summary>
        /// Created on first read unless a value was set first; Fill uses it to collect transvar
        /// rows from the folder item's sub items.
        /// </summary>
        private TransvarFolderTreeService _transvarFolderTreeService;
        public TransvarFolderTreeService TransvarFolderTreeService
        {
            get
            {
                return _transvarFolderTreeService??(_transvarFolderTreeService = new TransvarFolderTreeService());
            }
            set
            {
                _transvarFolderTreeService = value;
            }
        }
        private TransvarData _transvarData;
        public TransvarData TransvarData
        {
            get
            {
                return _transvarData ?? (_transvarData = new TransvarData());
            }
        }
        private VariableFamilyWerteService _variableFamilyWerteService;
        /// <summary>
        /// Tries the ServiceLocator first; if nothing is registered, it creates an instance and
        /// registers it globally, so later instances resolve the same object.
        /// </summary>
        public VariableFamilyWerteService VariableFamilyWerteService
        {
            get
            {
                if(_variableFamilyWerteService == null)
                {
                    ServiceLocator.TryResolve(out _variableFamilyWerteService);
                }
                if(_variableFamilyWerteService == null)
                {
                    _variableFamilyWerteService = new VariableFamilyWerteService();
                    ServiceLocator.AddGlobal(_variableFamilyWerteService);
                }
                return _variableFamilyWerteService;
            }
            set
            {
                _variableFamilyWerteService = value;
            }
        }
        private VariableFieldGenerator _gen;
        /// <summary>
        /// Built once and passed to every child row, including rows made by CreateNew and
        /// Duplicate.
        /// </summary>
        public VariableFieldGenerator Gen
        {
            get
            {
                return _gen ?? (_gen = new VariableFieldGenerator
                {
                    ValueField = "Imoswert",
                    FavoriteHandler = new EmFavoriteHandler(),
                    VarHandler = new HelperClassen.FieldGenerators.Handler.EmVarHandler(),
                    FieldHandler = new TransvarHandler()
                });
            }
        }
        /// <summary>
        /// Resolved on first read and passed to every child row.
        /// </summary>
        private IArticleXmlAttrNamesDataMem _articleXmlAttrNamesDataMem;        
        public IArticleXmlAttrNamesDataMem ArticleXmlAttrNamesDataMem
        {
            get
            {
                return _articleXmlAttrNamesDataMem ?? (_articleXmlAttrNamesDataMem = ServiceLocator.Resolve<IArticleXmlAttrNamesDataMem>());
            }
        }
        private IFolderItem _folderItem;
        private ObservableCollection<DataListElement> _wertesaetze;
        private ObservableCollection<VariableWertesatzItemPropertyGridViewModel> _variableWertesatzItemCollection = new ObservableCollection<VariableWertesatzItemPropertyGridViewModel>();
        public ObservableCollection<VariableWertesatzItemPropertyGridViewModel> VariableWertesatzItemCollection
        {
            get
            {
                return _variableWertesatzItemCollection;
            }
            set
            {
                _variableWertesatzItemCollection = value;
            }
        }
        public VariableWertesatzItemPropertyGridViewModel LastExpanded { get; internal set; }

        /// <summary>
        /// Number of transvar rows Fill dropped for an empty Imoswert; SaveData runs an extra
        /// delete pass only when it is above zero.
        /// </summary>
        private int _iEmptyStringWsValues;
        /// <summary>
        /// Baseline from the last load or save, keyed by trimmed value-set name; each inner
        /// dictionary comes from the child's GetCurrentTransvar, and a null inner value counts as
        /// "not stored" in SaveData.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _savedTransvar;
                
        public VariableWertesatzCollectionGridViewModel(ImosFolderItem folderItem, ObservableCollection<DataListElement> wertesaetze)
        {
            _folderItem = folderItem;
            _wertesaetze = wertesaetze;
            this.FillPropertyGridByFolderItem(folderItem);

            // The subscription comes after Fill because Fill replaces the collection; subscribing
            // earlier would attach the handler to the discarded empty collection.
            if(_variableWertesatzItemCollection!=null)
                _variableWertesatzItemCollection.CollectionChanged += _variableWertesatzItemCollection_CollectionChanged;
        }

        /// <summary>
        /// Keeps the shared value-set list in step with the rows: each removed or replaced child
        /// also takes its value set out of _wertesaetze. Any change, including Add and Move, marks
        /// the view model as changed.
        /// </summary>
        private void _variableWertesatzItemCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in e.OldItems)
                {
                    _wertesaetze.Remove(variableWertesatzItem.Wertesatz);
                }
            }

            DataChanged = true;
        }

        /// <summary>
        /// Builds a two-level lookup (value-set code, then Fuer_Var) from the folder item's
        /// transvar rows and hands each value set its own inner dictionary. The baseline snapshot
        /// is taken only after all children exist.
        /// </summary>
        public void FillPropertyGridByFolderItem(ImosFolderItem folderItem)
        {
            List<VariableWertesatzItemPropertyGridViewModel> wItemCollection = new List<VariableWertesatzItemPropertyGridViewModel>();

            List<Transvar> wsValues =
                new List<Transvar>(TransvarFolderTreeService.GetCollectionByFolderItems(folderItem.SubItems));

            // Drops rows with an empty Imoswert, except rows whose Typ is 120, and keeps the count
            // for SaveData.
            _iEmptyStringWsValues = wsValues.RemoveAll(transvarItem => string.IsNullOrEmpty(transvarItem.Imoswert) && transvarItem.Typ!=120);

            Dictionary<string, Dictionary<string, Transvar>> wsHash =
                new Dictionary<string, Dictionary<string, Transvar>>();

            // Every value set gets an empty dictionary first, so a set with no rows still gets a
            // child with no values.
            foreach(DataListElement wertesatz in _wertesaetze)
            {
                wsHash[wertesatz.Key] = new Dictionary<string, Transvar>();
            }

            foreach (Transvar transvarItem in wsValues)
            {
                // Rows whose Codewert matches no value-set key get their own dictionary so they
                // can still be stored, but no child reads these dictionaries; the debug log flags
                // the code value.
                if (!wsHash.ContainsKey(transvarItem.Codewert))
                {                    
                    wsHash[transvarItem.Codewert] = new Dictionary<string, Transvar>();
                    imosLogging.Log(CoderE.SystemComponent, SeverityE.Debug, "VariableWertesatzCollectionGridViewModel.FillPropertyGridByFolderItem(): Check Transvar.CODEWERT with Value '" + transvarItem.Codewert + "'. Perhaps there are problems with trailing spaces.");
                }
                // When two rows share Codewert and Fuer_Var, the later row replaces the earlier
                // one.
                wsHash[transvarItem.Codewert][transvarItem.Fuer_Var] = transvarItem;                
            }
            
            foreach (DataListElement wertesatz in _wertesaetze)
            {
                // The lookup uses the value set's Name while the dictionaries were keyed by Key.
                // CreateNew and Duplicate give both the same string.
                VariableWertesatzItemPropertyGridViewModel item = new VariableWertesatzItemPropertyGridViewModel(wertesatz, wsHash[wertesatz.Name], folderItem.SubItems, _wertesaetze, Gen, this, ArticleXmlAttrNamesDataMem);
                wItemCollection.Add(item);
            }
            

            VariableWertesatzItemCollection = new ObservableCollection<VariableWertesatzItemPropertyGridViewModel>(wItemCollection);

            _savedTransvar = this.GetCurrentTransvar();
        }

        /// <summary>
        /// Returns true if the base reports an error. Otherwise it returns true as soon as one
        /// child has an error.
        /// </summary>
        protected override bool GetIsError()
        {
            bool ret = false;
            if (base.GetIsError())
            {
                ret = true;
            }
            else
            {
                foreach (VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in VariableWertesatzItemCollection)
                {
                    if (variableWertesatzItem.IsError)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The outer keys are trimmed names. If two value-set names trim to the same string, the
        /// later child's values replace the earlier ones.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetCurrentTransvar()
        {
            Dictionary<string, Dictionary<string, string>> ret = new Dictionary<string, Dictionary<string, string>>();
            foreach (VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in VariableWertesatzItemCollection)
            {
                ret[variableWertesatzItem.WertesatzName.Trim()] = variableWertesatzItem.GetCurrentTransvar();
            }
            return ret;
        }

        /// <summary>
        /// Same keys as GetCurrentTransvar, but holding the Transvar objects that SaveData inserts
        /// or updates.
        /// </summary>
        private Dictionary<string, Dictionary<string, Transvar>> GetCurrentTransvarObjects()
        {
            Dictionary<string, Dictionary<string, Transvar>> ret = new Dictionary<string, Dictionary<string, Transvar>>();
            foreach (VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in VariableWertesatzItemCollection)
            {
                ret[variableWertesatzItem.WertesatzName.Trim()] = variableWertesatzItem.GetCurrentTransvarObjects();
            }
            return ret;
        }

        /// <summary>
        /// Runs three passes against the baseline, then resets it. Example: baseline
        /// {"A":{"x":"1","z":"5"}} and current {"A":{"x":"2","y":"3"}} give an Update for x, an
        /// insert for y and a delete for z, each with a change log.
        /// </summary>
        public bool SaveData()
        {
            ValueSetDataChangeLogService valueSetDataChangeLogService = new ValueSetDataChangeLogService();
            // Batches 200 rows per statement when multi-insert is allowed, otherwise one row at a
            // time; the log service uses the same size.
            int currentSqlInsertCount = new EnvironmentService().IsSqlMultiInsertAllowed ? 200 : 1;            
            MultiInsertService<Transvar> insertService = new MultiInsertService<Transvar>(currentSqlInsertCount);
            MultiInsertService<DataChangeLog> logInsertService = new MultiInsertService<DataChangeLog>(currentSqlInsertCount);
            Dictionary<string, Dictionary<string, string>> currentElements = this.GetCurrentTransvar();
            Dictionary<string, Dictionary<string, Transvar>> currentObjects = this.GetCurrentTransvarObjects();

            List<string> codes = new List<string>();
            List<string> typs = new List<string>();

            // Only runs when Fill dropped empty rows: every baseline pair whose value is null is
            // deleted before the compare passes, and an info log follows only if DeleteBig reports
            // deleted rows.
            if (_iEmptyStringWsValues > 0)
            {
                foreach (var code in _savedTransvar)
                {
                    foreach (var typ in code.Value)
                    {
                        if (typ.Value == null)
                        {
                            codes.Add(code.Key);
                            typs.Add(typ.Key);
                        }
                    }
                }
                if (TransvarData.DeleteBig(codes, typs, new EnvironmentService().MaxSqlParameters) > 0)
                {
                    imosLogging.Log(CoderE.ConfigError, SeverityE.Info, "VariableWertesatzCollectionGridViewModel.SaveData(): Deleted Defaultvalues with Emptystrings");
                }
            }

            foreach (var newCode in currentElements)
            {
                foreach (var newTyp in newCode.Value)
                {
                    // A null current value is never inserted or updated; the delete pass below
                    // treats it as gone.
                    if (newTyp.Value != null)
                    {
                        // Insert when the baseline has no stored value for this code and variable:
                        // the code or variable is missing, or the value is null.
                        if (!_savedTransvar.ContainsKey(newCode.Key) 
                            || !_savedTransvar[newCode.Key].ContainsKey(newTyp.Key)
                            || _savedTransvar[newCode.Key][newTyp.Key] == null)
                        {
                            insertService.Add(currentObjects[newCode.Key][newTyp.Key]);
                            logInsertService.Add(
                                valueSetDataChangeLogService
                                .CreateLogForInsert(
                                new KeyValuePair<string, string>
                                (
                                    newTyp.Key,
                                    newCode.Key
                                ))
                                .PreInsert()
                            );
                        }
                        else if (_savedTransvar.ContainsKey(newCode.Key)
                            && _savedTransvar[newCode.Key].ContainsKey(newTyp.Key)
                            && _savedTransvar[newCode.Key][newTyp.Key] != null
                            && !_savedTransvar[newCode.Key][newTyp.Key].Equals(newTyp.Value))
                        {
                            // Updates run at once, one per changed row; only inserts and logs go
                            // through the batching services.
                            currentObjects[newCode.Key][newTyp.Key].Update();

                            logInsertService.Add(
                                valueSetDataChangeLogService
                                .CreateLogForUpdate(
                                new KeyValuePair<string, string>
                                (
                                    newTyp.Key,
                                    newCode.Key
                                ))
                                .PreInsert()
                            );
                        }
                    }
                }
            }

            // Pending inserts are written before the delete pass and before the log flush.
            insertService.Flush();

            // Fresh lists, so the extra delete pass above does not delete its pairs a second time.
            codes = new List<string>();
            typs = new List<string>();
            foreach (var oldCode in _savedTransvar)
            {
                foreach (var oldTyp in oldCode.Value)
                {
                    if (oldTyp.Value != null)
                    {
                        // Delete when a stored value no longer has a non-null current value.
                        if (!currentElements.ContainsKey(oldCode.Key) 
                            || !currentElements[oldCode.Key].ContainsKey(oldTyp.Key)
                            || currentElements[oldCode.Key][oldTyp.Key] == null)
                        {
                            codes.Add(oldCode.Key);
                            typs.Add(oldTyp.Key);

                            logInsertService.Add(
                                valueSetDataChangeLogService
                                .CreateLogForDelete(
                                new KeyValuePair<string, string>
                                (
                                    oldTyp.Key,
                                    oldCode.Key
                                ))
                                .PreInsert()
                            );
                        }
                    }
                }
            }
            
            TransvarData.DeleteBig(codes, typs, new EnvironmentService().MaxSqlParameters);
            // All insert, update and delete logs are flushed together after the data changes.
            logInsertService.Flush();            

            // The snapshot taken at the start of this save becomes the new baseline, so the next
            // save only writes later edits.
            _savedTransvar = currentElements;

            // Clears the cached family values for this folder item's name; the name passed is null
            // when the item's Data is not an Imos.
            VariableFamilyWerteService.RemoveFamily((_folderItem.Data as Imos)?.Name);

            foreach (VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in VariableWertesatzItemCollection)
            {
                // Every child receives the same insert service, which was flushed above.
                variableWertesatzItem.SaveData(insertService);
            }

            DataChanged = false;
            return true;
        }

        /// <summary>
        /// Adds an empty value set with a unique name at the end and expands it. The sub-item list
        /// is created first because the child row keeps a reference to it.
        /// </summary>
        internal void CreateNew()
        {
            if (_folderItem.SubItems == null)
            {
                _folderItem.SubItems = new ObservableCollection<IFolderItem>();
            }

            string baseName = _msgFile.Translate(26010, "Neu");
            string name = baseName;
            int counter = 0;
            bool notOk = true;
            // Each clash raises the counter and restarts the scan. Example: with "Neu" and "Neu
            // (1)" present, the result is "Neu (2)". The comparison is exact and case-sensitive.
            while (notOk)
            {
                notOk = false;
                foreach (var wsItem in _wertesaetze)
                {
                    if (string.Equals(wsItem.Name, name))
                    {
                        counter++;
                        name = string.Format(_msgFile.Translate(26011, "{0} ({1})"), baseName, counter);
                        notOk = true;
                        break;
                    }
                }
            }

            DataListElement newWertesatz = new DataListElement();
            // Key and Name are set to the same string so the name-based lookups work for this set.
            newWertesatz.Key = newWertesatz.Name = name;
            _wertesaetze.Add(newWertesatz);
            VariableWertesatzItemPropertyGridViewModel variableWertesatzItem = new VariableWertesatzItemPropertyGridViewModel(newWertesatz, new Dictionary<string, Transvar>(), _folderItem.SubItems, _wertesaetze, Gen, this, ArticleXmlAttrNamesDataMem);
            variableWertesatzItem.IsExpanded = true;
            
            VariableWertesatzItemCollection.Add(variableWertesatzItem);
        }

        /// <summary>
        /// Delegates the naming scheme to IncUniqueNameService; the predicate accepts a candidate
        /// only when no value set has exactly that name.
        /// </summary>
        private string FindUniqueName(string baseName, int maxLen = 50)
        {
            IncUniqueNameService service = new IncUniqueNameService();
            return service.Find(baseName, maxLen, (n) =>
            {
                foreach (var wsItem in _wertesaetze)
                {
                    if (string.Equals(wsItem.Name, n))
                    {
                        return false;
                    }
                }

                return true;
            });
        }

        /// <summary>
        /// Copies a value set under a unique name of at most 50 characters and inserts the copy
        /// directly after the source row.
        /// </summary>
        public void Duplicate(VariableWertesatzItemPropertyGridViewModel variableWertesatzItem)
        {
            int maxWertesatzNameLength = 50;
            string name = FindUniqueName(variableWertesatzItem.WertesatzName, maxWertesatzNameLength);

                 
            DataListElement newWertesatz = new DataListElement();
            newWertesatz.Key = newWertesatz.Name = name;
            _wertesaetze.Add(newWertesatz);

            Dictionary<string, Transvar> newWs = new Dictionary<string, Transvar>();
            foreach (var transvarItem in variableWertesatzItem.IdxProperties)
            {
                // Copies only properties whose default is not active and whose data is an
                // ITransvar. Each copy is a new Transvar whose Codewert is the new name, keyed by
                // the property key's Name.
                if (!transvarItem.Value.IsVorgabeActive)
                {
                    ITransvar vargabe = transvarItem.Value.ImosData as ITransvar;
                    if (vargabe != null)
                    {
                        Transvar newItem = new Transvar(_sqlConnect);
                        newItem.ReadEmptyFields();
                        newItem.Codewert = name;
                        newItem.Typ = vargabe.Typ;
                        newItem.Fuer_Var = vargabe.Fuer_Var;
                        newItem.Imoswert = vargabe.Imoswert;

                        newWs[transvarItem.Key.Name] = newItem;
                    }
                }
            }
            VariableWertesatzItemPropertyGridViewModel newItemTranslate = new VariableWertesatzItemPropertyGridViewModel(newWertesatz, newWs, _folderItem.SubItems, _wertesaetze, Gen, this, ArticleXmlAttrNamesDataMem);
            newItemTranslate.IsExpanded = true;
            // If the source row is not in the collection, IndexOf returns -1 and the copy is
            // inserted at the top.
            int currentIndex = VariableWertesatzItemCollection.IndexOf(variableWertesatzItem);
            VariableWertesatzItemCollection.Insert(currentIndex + 1, newItemTranslate);
        }

        /// <summary>
        /// The CollectionChanged handler also removes the row's value set from the shared list.
        /// </summary>
        public void Remove(VariableWertesatzItemPropertyGridViewModel variableWertesatzItem)
        {
            VariableWertesatzItemCollection.Remove(variableWertesatzItem);
        }

        /// <summary>
        /// Returns true as soon as one child reports a change; the base result is not checked.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool ret = false;
            foreach (VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in VariableWertesatzItemCollection)
            {
                if (variableWertesatzItem.DataChanged)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns a copy, so changes to the list do not affect the collection.
        /// </summary>
        public IList<GridRowItemViewModel> ListProperties()
        {
            return new List<GridRowItemViewModel>(VariableWertesatzItemCollection);
        }

        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            return VariableWertesatzItemCollection.ToList<GridRowItemViewModel>();
        }

        public override bool ExistsRowItems()
        {
            return true;
        }

        /// <summary>
        /// Unsubscribes before disposing the children; after this the folder item reference is
        /// cleared, and CreateNew, Duplicate and SaveData can no longer be used.
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (_variableWertesatzItemCollection != null)
            {
                _variableWertesatzItemCollection.CollectionChanged -= _variableWertesatzItemCollection_CollectionChanged;
            }
            foreach(VariableWertesatzItemPropertyGridViewModel variableWertesatzItem in VariableWertesatzItemCollection)
            {
                variableWertesatzItem.Dispose();
            }
            _folderItem = null;
        }
    }
}
