/*
 * Loads the side rows of a drawer construction by name and exposes them as a list of row view
 * models. FillPropertyGrid or RefreshSchubkastenSeiteList reads the element and connection records
 * for the current name. When an application setting holds an XML document, the element list is
 * trimmed or padded to match the number of its segment children, and each element is wrapped with
 * its matching connection records. The list forwards edge-selection events from rows to its own
 * subscribers and resets the other rows. It also tracks unsaved changes, saves rows, and exports
 * row values to a flat key/value dictionary. It applies incoming drawer parameters to the rows
 * named by their tree ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using imos;
using imos.Base;
using imos.Data;
using imos.Data.Model.Schubkasten;
using imos.MVVMHelper;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
    public class SchubkastenListPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Record name used as the equality filter in both database queries; FillPropertyGrid sets
        /// it before any load.
        /// </summary>
        protected string _name;
        /// <summary>
        /// Edge numbers handed to every row built in ReadSchubkastenSeitenList; rows from
        /// CreateNewSet get 0 instead.
        /// </summary>
        private int iNrFirstEdge;
        private int iNrBaseEdge;

        protected bool _isEnabled = true;

        public event SelectedFirstEdgeHandler selectfirstEdge;
        public event SelectedBaseEdgeHandler selectbaseedge;

        private ObservableCollection<SchubkastenItemPropertyGridViewModel> _rowCollection;

        public ObservableCollection<SchubkastenItemPropertyGridViewModel> RowCollection
        {
            get { return this._rowCollection; }
            set { this._rowCollection = value; }
        }

        private SchubkastenItemPropertyGridViewModel _rowSelected;

        /// <summary>
        /// Setting a non-null row sends a refresh message carrying that row's drawer side to the
        /// message broker. Setting null only clears the field, and no property-change notification
        /// is raised in either case.
        /// </summary>
        public SchubkastenItemPropertyGridViewModel RowSelected
        {
            get { return _rowSelected; }
            set
            {
                _rowSelected = value;
                if (_rowSelected != null)
                {
                    RefreshDrawerInteractiveControlMessage refreshDrawerInteractiveControlMessage = new RefreshDrawerInteractiveControlMessage();
                    refreshDrawerInteractiveControlMessage.DrawerSide = _rowSelected.SchubkastenSeite;
                    _messageBroker.TryReceive<IRefreshDrawerInteractiveControlMessage>(refreshDrawerInteractiveControlMessage);
                }
            }
        }
        /// <summary>
        /// The setter goes through SetProperty, while SetEnabled assigns the field and then raises
        /// the Enabled notification unconditionally.
        /// </summary>
        public virtual bool Enabled
        {
            get { return _isEnabled; }
            set { base.SetProperty(ref this._isEnabled, value, () => Enabled); }
        }

        public void SetEnabled(bool value)
        {
            _isEnabled = value;
            OnPropertyChanged(() => Enabled);
        }

        /// <summary>
        /// Only stores the connection and edge numbers; no rows exist until FillPropertyGrid loads
        /// them.
        /// </summary>
        public SchubkastenListPropertyGridViewModel(ISQLConnect sqlConnect, DR_Main schubkasten, int _iNrFirstEdge, int _iNrBaseEdge)
        {
            _sqlConnect = sqlConnect;
            this.iNrFirstEdge = _iNrFirstEdge;
            this.iNrBaseEdge = _iNrBaseEdge;
        }

        /// <summary>
        /// The collection handler is detached first, so nulling each slot (a Replace) and the Clear
        /// (a Reset) never reach _rowCollection_CollectionChanged. Each row's edge handlers are
        /// removed before the row is disposed.
        /// </summary>
        private void DestroyRowCollection()
        {
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                for (int i = 0; i < _rowCollection.Count; i++)
                {
                    if (_rowCollection[i] != null)
                    {
                        _rowCollection[i].selectfirstEdge -= RowItem_selectfirstEdge;
                        _rowCollection[i].selectbaseedge -= RowItem_selectbaseedge;
                        _rowCollection[i].Dispose();
                        _rowCollection[i] = null;
                    }
                }
                if (_rowCollection.Count > 0)
                {
                    _rowCollection.Clear();
                }
                _rowCollection = null;
            }
        }

        /// <summary>
        /// nElementCount stays null when there are no settings or the setting is absent, and then
        /// the database lists are used unchanged. XDocument.Parse throws on text that is not
        /// well-formed XML.
        /// </summary>
        private void ReadSchubkastenSeitenList()
        {
            uint? nElementCount = null;

            if (_appSettings != null)
            {
                string strLZug = _appSettings.GetSetting("EMPARAM_DRAWER_LZUG") as string;
                if (strLZug != null)
                {
                    XDocument xmlDoc = XDocument.Parse(strLZug);
                    if (xmlDoc != null && xmlDoc.Root != null)
                    {
                        nElementCount = 0;
                        // Only direct children of the root are counted, and names match
                        // case-insensitively. For example, a root holding three segment elements
                        // and one comment gives a count of 3.
                        for (XNode elem = xmlDoc.Root.FirstNode; elem != null; elem = elem.NextNode)
                        {
                            if (elem is XElement && ((XElement)elem).Name.LocalName.Equals("segment", StringComparison.InvariantCultureIgnoreCase))
                            {
                                nElementCount = nElementCount + 1;
                            }
                        }
                    }
                }
            }

            // The connection records and the element records are both filtered on NAME equal to
            // _name, so both lists belong to the same set.
            var collec = new DRAnglconiCollection(_sqlConnect);

            ObservableCollection<IDRAnglconi> conilist = collec.GetimosDataCollection(new[] { new WhereTemplate {ID = "NAME", Value = _name, condition = WhereCondition.equal} }) as ObservableCollection<IDRAnglconi>;

            var col = new DRAnglelemCollection(_sqlConnect);
            ObservableCollection<IDRAnglelem> list = col.GetimosDataCollection(new[] { new WhereTemplate {ID = "NAME", Value = _name, condition = WhereCondition.equal} }) as ObservableCollection<IDRAnglelem>;
            if (list != null)
            {
                if (nElementCount != null)
                {
                    // wir löschen alle überflüssigen Elemente
                    for (int i1 = list.Count; i1 > (long)nElementCount.Value; i1--)
                    {
                        // The trimming loop always takes the current last element, so the surplus
                        // is removed from the end. For example, with 6 elements and a count of 4,
                        // the last two go, along with the first connection record whose ElemId
                        // equals each removed TreeId.
                        var elem = list.Last();

                        // sonstig löschen wir Eingträge im List
                        var elemConi = conilist.FirstOrDefault( item => item.ElemId == elem.TreeId);
                        if (elemConi != null)
                        {
                            conilist.Remove(elemConi);
                        }
                        list.Remove(elem);
                    }

                    // wir müssen alle noch alle Elemente bis nElementCount erzeugen
                    for (int i1 = list.Count; i1 < nElementCount.Value; i1++)
                    {
                        DRAnglelem newRow = new DRAnglelem(_sqlConnect);
                        newRow.ReadEmptyFields();
                        newRow.Name = _name;
                        newRow.ElemId = i1;
                        newRow.Parttype = "S";
                        newRow.Funct = "N";
                        newRow.TreeId = string.Format("0.{0}", newRow.ElemId);
                        list.Add(newRow);

                        // erzeuge neue coni
                        DRAnglconi newconi = new DRAnglconi(_sqlConnect);
                        newconi.ReadEmptyFields();
                        newconi.Name = _name;
                        newconi.ElemId = newRow.TreeId;
                        newconi.ConSitu = "-";
                        conilist.Add(newconi);
                    }
                }

                // The old collection is unhooked before it is replaced, so its later changes no
                // longer mark this list as changed.
                if (_rowCollection != null)
                {
                    _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                }

                // Select is lazy; the lambda runs while the ObservableCollection constructor
                // enumerates it. Each row receives the connection records whose ElemId equals its
                // TreeId and is hooked to the three row events. The constructor copy raises no
                // CollectionChanged, so loading does not mark anything as changed.
                ObservableCollection<SchubkastenItemPropertyGridViewModel> newRowCollection = new ObservableCollection<SchubkastenItemPropertyGridViewModel>(
                    list.Select(schubkastenSeitenItem =>
                        {
                            var newList = new ObservableCollection<IDRAnglconi>(conilist.Where(p => p.ElemId == schubkastenSeitenItem.TreeId));
                            var lrVM = new SchubkastenItemPropertyGridViewModel(schubkastenSeitenItem, newList, iNrFirstEdge, iNrBaseEdge);
                            lrVM.selectfirstEdge += RowItem_selectfirstEdge;
                            lrVM.selectbaseedge += RowItem_selectbaseedge;
                            lrVM.OnFavoritClick += rowItem_OnFavoritClick;
                            return lrVM;
                        }));
                _rowCollection = newRowCollection;
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when nothing has been loaded.
        /// </summary>
        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            if (_rowCollection != null)
            {
                return _rowCollection.ToList<GridRowItemViewModel>();
            }
            return null;
        }

        /// <summary>
        /// Outer subscribers are notified first. Then every row, including the one that raised the
        /// event, is told the chosen element through ResetBaseEdge.
        /// </summary>
        private void RowItem_selectbaseedge(int iElement)
        {
            if (selectbaseedge != null)
            {
                selectbaseedge(iElement);
            }
            if (_rowCollection != null)
            {
                foreach (SchubkastenItemPropertyGridViewModel item in RowCollection)
                {
                    item.ResetBaseEdge(iElement);  
                }
            }           
        }

        /// <summary>
        /// Same order as the base-edge handler: forward the event to outer subscribers, then pass
        /// the element number to ResetFirstEdge on every row.
        /// </summary>
        private void RowItem_selectfirstEdge(int iElement)
        {
            if (selectfirstEdge != null)
            {
                selectfirstEdge(iElement);
            }

	        if ( _rowCollection != null)
	        {
                foreach (SchubkastenItemPropertyGridViewModel item in RowCollection)
                {
                    item.ResetFirstEdge(iElement);
                }
	        }
        }

        /// <summary>
        /// Runs only when the sender is a favorite combo box whose favorite type maps to an item
        /// type and a broker exists. A leading '#' is stripped from the value, so "#abc" navigates
        /// to "abc", and "#" alone gives an empty folder item.
        /// </summary>
        private void rowItem_OnFavoritClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel favParameter = sender as FavoriteComboBoxPropertyViewModel;
            EnumShare.SelectedObjItemType? selectedObj = favParameter != null ? HistoryTranslation.GetRight(favParameter.FavoriteType) : null;
            if (favParameter != null && selectedObj != null && _messageBroker != null)
            {
                string selectedObjName = string.Empty;
                if (!string.IsNullOrEmpty(favParameter.Value))
                {
                    selectedObjName = favParameter.Value;
                    if (selectedObjName[0] == '#')
                        selectedObjName = selectedObjName.Substring(1);
                }
                var navMessage = new NavigateItemMessage
                {
                    HistoryTreeCallbackHandler = favParameter,
                    CurrentType = selectedObj.Value,
                    FieldId = favParameter.FieldId,
                    FolderItem = selectedObjName,
                    NewOne = true
                };
                _messageBroker.TryReceive<INavigateItemMessage>(navMessage);
            }

        }
        /// <summary>
        /// Rows are torn down before the base deinitialization runs.
        /// </summary>
        protected override void Deinitialize()
        {
            DestroyRowCollection();
            base.Deinitialize();
        }

        private void OnRemoveRowMethod(object sender, System.EventArgs e)
        {
            RowCollection.Remove(sender as SchubkastenItemPropertyGridViewModel);
        }

        /// <summary>
        /// Added rows are marked as changed themselves, while a removal marks this list as changed,
        /// because the removed row is no longer in the collection to report it. Replace, Move and
        /// Reset actions are ignored.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e != null)
            {
                System.Collections.Specialized.NotifyCollectionChangedAction action = e.Action;
                switch (action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        foreach (var item in e.NewItems)
                        {
                            ((SchubkastenItemPropertyGridViewModel)item).SetChange(true);
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        SetChange(true);
                        break;
                    default:
                        return;
                }

            }
        }

        /// <summary>
        /// The reload replaces the collection instance, and the RowCollection setter raises no
        /// notification, so it is raised here explicitly.
        /// </summary>
        public void RefreshSchubkastenSeiteList()
        {
            ReadSchubkastenSeitenList();
            OnPropertyChanged(() => RowCollection);
        }

        /// <summary>
        /// _name must be assigned before the read, because both queries filter on it.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            _name = name;
            ReadSchubkastenSeitenList();
        }

        private void OnAddNewRowMethod(object sender, System.EventArgs e)
        {
            AddNewSchubkastenSeite();
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        public void AddNewSchubkastenSeite()
        {
        }

        /// <summary>
        /// The check short-circuits: when the base already reports a change, the rows are not
        /// inspected. Otherwise any single changed row makes the whole list report a change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool change = base.GetDataChanged();

            if( RowCollection != null )
            {
                change = change || RowCollection.Any(item => item.DataChanged);
            }
            
            return change;
        }

        /// <summary>
        /// Clearing cascades to every row, but setting true marks only this list. A later false
        /// therefore resets both levels together.
        /// </summary>
        public override void SetChange(bool change)
        {
            base.SetChange(change);
            this.DataChanged = change;

            if( !change && RowCollection != null )
            {
                foreach (SchubkastenItemPropertyGridViewModel item in RowCollection)
                {
                    item.SetChange(change);
                }
            }
        }

        /// <summary>
        /// Each row is marked clean after it is saved; SetChange(false) runs once every row has
        /// been saved.
        /// </summary>
        public void Save()
        {
            if (_rowCollection != null)
            {
                foreach (SchubkastenItemPropertyGridViewModel item in RowCollection)
                {
                    item.Save();
                    item.SetChange(false);
                }
                SetChange(false);

            }
        }

        /// <summary>
        /// Each row is saved under newName and marked unchanged. Unlike Save, the list's own change
        /// flag is left as it is.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_rowCollection != null)
            {
                foreach (SchubkastenItemPropertyGridViewModel item in RowCollection)
                {
                    item.SaveAs(newName);
                    item.SetChange(false);
                }

            }
        }


        /// <summary>
        /// Keys take the form ELEM[treeId].FIELD, so a row with TreeId "0.1" produces
        /// "ELEM[0.1].BOTOFFS". Dictionary.Add throws on a duplicate key, so every row's TreeId
        /// must be unique. Numeric fields are converted with ToString using the current culture.
        /// </summary>
        public Dictionary<string, string> GetElemDict()
        {
            Dictionary<string, string> diction = new Dictionary<string, string>();
            if (_rowCollection != null)
            {
                foreach (SchubkastenItemPropertyGridViewModel item in RowCollection)
                {
                    string root = "ELEM[" + item.SchubkastenSeite.TreeId + "].";
                    diction.Add(root + "BOTOFFFOR", item.SchubkastenSeite.Botofffor);
                    diction.Add(root + "BOTOFFS", item.SchubkastenSeite.Botoffs.ToString());
                    diction.Add(root + "BOTSHOFF", item.SchubkastenSeite.Botshoff.ToString());
                    diction.Add(root + "BOTTREAB", item.SchubkastenSeite.Bottreab.ToString());
                    diction.Add(root + "BOTTRIM", item.SchubkastenSeite.Bottrim);
                    diction.Add(root + "BOTTRVAR", item.SchubkastenSeite.Bottrvar);
                    diction.Add(root + "BSHOFFFOR", item.SchubkastenSeite.Bshofffor);
                    diction.Add(root + "CPNAME", item.SchubkastenSeite.CPName);
                    diction.Add(root + "ENDOFFFOR", item.SchubkastenSeite.Endofffor);
                    diction.Add(root + "ENDOFFS", item.SchubkastenSeite.Endoffs.ToString());
                    diction.Add(root + "ENDTREAB", item.SchubkastenSeite.Endtreab.ToString());
                    diction.Add(root + "ENDTRIM", item.SchubkastenSeite.Endtrim);
                    diction.Add(root + "ENDTRVAR", item.SchubkastenSeite.Endtrvar);
                    diction.Add(root + "FUNCT", item.SchubkastenSeite.Funct);
                    diction.Add(root + "INSET", item.SchubkastenSeite.Inset.ToString());
                    diction.Add(root + "INSETFOR", item.SchubkastenSeite.Insetfor.ToString());
                    diction.Add(root + "STAOFFFOR", item.SchubkastenSeite.Staofffor);
                    diction.Add(root + "STARTOFFS", item.SchubkastenSeite.Startoffs.ToString());
                    diction.Add(root + "STARTTRIM", item.SchubkastenSeite.Starttrim);
                    diction.Add(root + "STATREAB", item.SchubkastenSeite.Statreab.ToString());
                    diction.Add(root + "STATRVAR", item.SchubkastenSeite.Statrvar);
                }
            }
            return diction;
        }

        /// <summary>
        /// Builds four default rows with ElemIds 0 to 3 and TreeIds "0.0" to "0.3" and assigns the
        /// field directly. These rows are not hooked to the row events, and no property-change
        /// notification is raised.
        /// </summary>
        public void CreateNewSet(string newName)
        {
            var _newRow = new ObservableCollection<SchubkastenItemPropertyGridViewModel>();
            _newRow.Add(GetRowItem(newName, 0, "0.0"));
            _newRow.Add(GetRowItem(newName, 1, "0.1"));
            _newRow.Add(GetRowItem(newName, 2, "0.2"));
            _newRow.Add(GetRowItem(newName, 3, "0.3"));
            _rowCollection = _newRow;
        }

        /// <summary>
        /// Each default row carries three connection records with ConType 2, 3 and 4, all keyed by
        /// the same ElemId string as the row's TreeId.
        /// </summary>
        private SchubkastenItemPropertyGridViewModel GetRowItem(string newName, int iNr, string ElemId)
        {
            var _newRowCX = new ObservableCollection<IDRAnglconi>();
            _newRowCX.Add(GetConiRow(2, newName, ElemId));
            _newRowCX.Add(GetConiRow(3, newName, ElemId));
            _newRowCX.Add(GetConiRow(4, newName, ElemId));

            var _newRow = new DRAnglelem(_sqlConnect);
            _newRow.ReadEmptyFields();
            _newRow.Name = newName;
            _newRow.TreeId = ElemId;
            _newRow.ElemId = iNr;
            _newRow.Funct = "N";
            _newRow.Parttype = "S";
            _newRow.CPName = string.Empty;
            _newRow.PartName = string.Empty;
            _newRow.Starttrim = "S";
            _newRow.Endtrim = "S";
            _newRow.Toptrim = "L";
            _newRow.Bottrim = "L";
            _newRow.Maininfo = string.Empty;
            _newRow.Statrvar = string.Empty;
            _newRow.Endtrvar = string.Empty;
            _newRow.Bottrvar = string.Empty;
            _newRow.Topofffor = "0.000000";
            _newRow.Botofffor = "0.000000";
            _newRow.Tshofffor = string.Empty;
            _newRow.Bshofffor = "0.000000";
            _newRow.Inclinfor = string.Empty;
            _newRow.Endofffor = "0.000000";
            _newRow.Staofffor = "0.000000";
            _newRow.Insetfor = "0.000000";
            _newRow.Shelfinfor = string.Empty;
            _newRow.FrameTrim = "S";

            return new SchubkastenItemPropertyGridViewModel(_newRow, _newRowCX, 0, 0);
        }

        private DRAnglconi GetConiRow(int type, string newName, string ElemId)
        {
            DRAnglconi _newconi = new DRAnglconi(_sqlConnect);
            _newconi.ReadEmptyFields();
            _newconi.Name = newName;
            _newconi.ConSitu = string.Empty;
            _newconi.ElemId = ElemId;
            _newconi.ConType = type;
            return _newconi;
        }

        /// <summary>
        /// TreeIds are compared exactly and ordinally. The first match is returned, or null when
        /// none matches.
        /// </summary>
        public SchubkastenItemPropertyGridViewModel GetDrawerSide(string treeId)
        {
            var item = RowCollection.FirstOrDefault(item1 => string.Equals(item1.SchubkastenSeite.TreeId, treeId));
            return item;
        }

        /// <summary>
        /// Looks for the key CURRENTELEMENT, ignoring case, and returns an empty string when it is
        /// missing. SingleOrDefault throws when more than one entry matches.
        /// </summary>
        private string GetCurrentTreeId(params InteractiveControlProperty[] list)
        {
            string treeId = string.Empty;
            if (list != null)
            {
                var props = list.SingleOrDefault(item => string.Equals(item.Key, "CURRENTELEMENT", StringComparison.CurrentCultureIgnoreCase));
                if (props != null)
                {
                    treeId = props.Value.ToString();
                }
            }
            return treeId;
        }

        /// <summary>
        /// The InFkt wrapper receives a setter for the static refresh-disable flag, and its Dispose
        /// runs when the block ends, including on an exception. Per-side parameters are therefore
        /// applied inside that scope, before the selection refresh below.
        /// </summary>
        public void SetDrawerParameters(params InteractiveControlProperty[] list)
        {
            using (new InFkt(value => EinzelteileSchubkaestenPropertyGridViewModel.DisableRefreshDrawerInteractiveControl = value))
            {
                // A key is kept only when a ']' follows "ELEM[". The text in between becomes the
                // group key, so "ELEM[0.2].BOTOFFS" goes to the group "0.2". "ELEM[]" yields an
                // empty tree id, which normally matches no row.
                var groups = list.Where(itemWhere => itemWhere.Key.StartsWith("ELEM[") && (itemWhere.Key.IndexOf(']', 5) != -1)).GroupBy(itemGroupBy =>
                {
                    return itemGroupBy.Key.Substring(5, itemGroupBy.Key.IndexOf(']', 5) - 5);
                });
                foreach (var item in groups)
                {
                    var treeId = item.Key;
                    var extracted = GetDrawerSide(treeId);
                    if (extracted != null)
                    {
                        // Each row receives only the parameters from its own group, with the full
                        // prefixed keys intact.
                        extracted.SetDrawerParameters(item.ToArray());
                    }
                }
            }
            
            // The current element is handled after all parameters have been applied and outside
            // the disable scope, so its refresh message is sent normally.
            var currentElem = GetCurrentTreeId(list);
            if (!string.IsNullOrEmpty(currentElem))
            {
                var setDrawer = GetDrawerSide(currentElem);
                if (setDrawer != null)
                {
                    // selectieren den Item in den Ansicht
                    foreach (var item in RowCollection)
                    {
                        item.IsExpanded = false;
                    }
                    setDrawer.IsExpanded = true;
                    // Visuelle Darstellung soll ebenfalls geändert werden.
                    RefreshDrawerInteractiveControlMessage item1 = new RefreshDrawerInteractiveControlMessage();
                    item1.DrawerSide = setDrawer.SchubkastenSeite;
                    // Unlike the RowSelected setter, this message is flagged as a selection, after
                    // only the matching row has been left expanded.
                    item1.SelectionMode = true;
                    _messageBroker.TryReceive<IRefreshDrawerInteractiveControlMessage>(item1);
                }
            }
        }
    }



}
