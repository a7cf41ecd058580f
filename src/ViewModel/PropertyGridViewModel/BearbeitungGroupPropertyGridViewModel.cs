/*
 * Backs a property grid that edits an ordered group of machining records, each shown as an
 * MvkbearbItemViewModel row and stored as KMS or MVK data depending on PrinzType. The expected
 * call order is Init, then SetBearbeitungCollection, then FillPropertyGrid, which builds
 * RowCollection from the record list and wires each row's events back to this class. Rows ask this
 * class to add, remove or duplicate them, and removals raise OnRemoveClick. Favorite and
 * image-shift clicks are forwarded outward, and their source is remembered so SetPropertyGrid and
 * the Update methods can act on it later. Update and SaveAs renumber the rows and write each
 * record.
 */
using EnumShare;
using imos.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using imos.Data;
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.Content.Bauteile;
using ElementManagerControl.HelperClassen;
using imos.Data.Model.Bauteile;
using ElementManagerControl.Services.Message;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using WPFFramework.Model;
using imos.Data.Model.Artikel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class BearbeitungGroupPropertyGridViewModel : BasePropertyGridViewModel
    {

        #region Properties

        #region Fields

        /// <summary>
        /// Combo box from the last favorite click that passed its checks; SetPropertyGrid writes
        /// the chosen name back into it.
        /// </summary>
        FavoriteComboBoxPropertyViewModel _favCombo = null;
        /// <summary>
        /// Rows shown in the grid, replaced by each FillPropertyGrid call for KMS or MVK and null
        /// before that, so SetChange, Update, SaveAs and the list getters expect FillPropertyGrid
        /// to have run.
        /// </summary>
        ObservableCollection<MvkbearbItemViewModel> _rowCollection;
        /// <summary>
        /// Source records set by SetBearbeitungCollection; FillPropertyGrid makes one row per
        /// entry, in list order.
        /// </summary>
        ObservableCollection<IBearbeitung> _bearbeitungsCollection;
        BearbeitungPrinzType _prinzType;
        MvkbearbItemViewModel _rowSelected = null;
        /// <summary>
        /// Row whose image-shift button was last clicked; the XY, Z, Orientierung, Richtung and
        /// Endform update methods all act on it, so such a click must come first.
        /// </summary>
        MvkbearbItemViewModel _interactiveControl = null;

        int _childNum = 0;
        /// <summary>
        /// Default dimensions, 0 until a positive value is set; passed to new rows and pushed to
        /// existing rows by the Vorgabemasse setters.
        /// </summary>
        float _vorgamassX = 0f;
        float _vorgamassY = 0f;
        float _vorgamassZ = 0f;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Raised from rowItem_OnFavoritClick with the boxed BearbeitungenartGruppe value as
        /// sender.
        /// </summary>
        public event EventHandler OnFavoritClick;
        /// <summary>
        /// Raised with the clicked row as sender; a row is only recorded as _interactiveControl
        /// while this event has a subscriber.
        /// </summary>
        public event EventHandler OnImageShiftClick;
        /// <summary>
        /// Raised after a row removal with a null sender and a RemoveItemArgs holding the remaining
        /// row count.
        /// </summary>
        public event EventHandler OnRemoveClick;

        public BearbeitungGroupPropertyGridViewModel()
        {
        }

        /// <summary>
        /// Sets name, PrinzType and ChildNum, then builds the unique id from PrinzType, type and
        /// the runtime class.
        /// </summary>
        protected void Init(string mvkName,
             BearbeitungPrinzType prinzType,
             BearbeitungType type,
             int childNum)
        {
            _init_internal(mvkName, prinzType, childNum);

            //eindeutige Id setzen  /14-09-16/
            SetUniqueId(prinzType, type, childNum);

        }
        /// <summary>
        /// Runs the basic Init, then the default dimensions; if RowCollection is still null,
        /// setting them refreshes no rows and they only reach rows built later.
        /// </summary>
        protected void Init(string mvkName,
            BearbeitungPrinzType prinzType,
            BearbeitungType type,
            int childNum,
            float vorgabemasseX,
            float vorgabemasseY,
            float vorgabemasseZ)
        {
            Init(mvkName, prinzType, type, childNum);

            _init_vorgabemasse_internal(vorgabemasseX, vorgabemasseY, vorgabemasseZ);

        }

        protected void _init_internal(string mvkName,
             BearbeitungPrinzType prinzType,
             int childNum)
        {
            //Header 
            Name = mvkName;

            PrinzType = prinzType;
            ChildNum = childNum;
        }
        protected void _init_vorgabemasse_internal(float vorgabemasseX,
        float vorgabemasseY,
        float vorgabemasseZ)
        {
            this.VorgabemasseX = vorgabemasseX;
            this.VorgabemasseY = vorgabemasseY;
            this.VorgabemasseZ = vorgabemasseZ;
        }

        /// <summary>
        /// Must be called before FillPropertyGrid, which loops over this list; the reference is
        /// stored, so later changes to the same list are seen.
        /// </summary>
        protected void SetBearbeitungCollection(ObservableCollection<IBearbeitung> list)
        {
            _bearbeitungsCollection = list;
        }

        /// <summary>
        /// Only Remove is handled: it marks the group changed and raises OnRemoveClick with the
        /// count left, e.g. 2 after removing one of 3 rows. Adds, moves, replaces and resets are
        /// ignored.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:

                    DataChanged = true;

                    if (this.OnRemoveClick != null)
                        this.OnRemoveClick(null, new RemoveItemArgs() { Count = _rowCollection.Count });

                    break;

                default:
                    break;
            }
        }

        #endregion Constructor

        #region PropertySection

        /// <summary>
        /// Copied into new MVK records by AddNewBearbeitungenItem; SaveAs uses its own childNum
        /// argument instead.
        /// </summary>
        public int ChildNum
        {
            get
            {
                return _childNum;
            }
            set
            {
                _childNum = value;

            }
        }

        /// <summary>
        /// Displayed ObservableCollection collection for the PropertyGrid-Item
        /// </summary>
        public ObservableCollection<MvkbearbItemViewModel> RowCollection
        {
            get
            {
                return _rowCollection;
            }
            set
            {
                _rowCollection = value;

            }
        }
        /// <summary>
        /// selcetd PropertyGrid item
        /// </summary>
        public MvkbearbItemViewModel BearbeitungItem
        {
            get
            {
                return _rowSelected;
            }
            set
            {
                _rowSelected = value;

            }
        }

        /// <summary>
        /// Chooses KMS or MVK handling; for any other value FillPropertyGrid builds nothing,
        /// AddNewBearbeitungenItem returns null and Update and SaveAs write nothing.
        /// </summary>
        public BearbeitungPrinzType PrinzType
        {
            get
            {
                return _prinzType;
            }
            set
            {
                _prinzType = value;

            }
        }

        /// <summary>
        /// Default Bearbeitungstype 10-08-2017
        /// </summary>
        public virtual BearbeitungType DefaultType
        {
            get
            {

                // Type given to rows created by AddNewBearbeitungenItem; a subclass can override
                // it so new rows start as another type.
                return BearbeitungType.BearbeitungenartGruppe;

            }
        }

        /// <summary>
        /// Zero and negative values are ignored: the field keeps its value and no row is refreshed.
        /// A positive value goes to every row with -1 in the X and Y positions.
        /// </summary>
        public float VorgabemasseZ
        {
            get
            {
                return _vorgamassZ;
            }
            set
            {
                if (value > 0)
                {
                    _vorgamassZ = value;
                    RefreshVorgabemasse(-1, -1, _vorgamassZ);
                }
            }
        }

        /// <summary>
        /// Same rule as VorgabemasseZ: only positive values are stored, and rows get the new X with
        /// -1 for Y and Z.
        /// </summary>
        public float VorgabemasseX
        {
            get
            {
                return _vorgamassX;
            }
            set
            {
                if (value > 0)
                {
                    _vorgamassX = value;

                    RefreshVorgabemasse(_vorgamassX, -1, -1);
                }

            }
        }
        /// <summary>
        /// Same rule for Y: only positive values are stored, and rows get -1 for X and Z.
        /// </summary>
        public float VorgabemasseY
        {
            get
            {
                return _vorgamassY;
            }
            set
            {
                if (value > 0)
                {
                    _vorgamassY = value;
                    RefreshVorgabemasse(-1, _vorgamassY, -1);
                }
            }
        }

        #endregion PropertySection

        /// <summary>
        /// Looks only at the rows and returns true as soon as one has DataChanged set; with no rows
        /// or a null collection the result is false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool huge = false;
            if (this.RowCollection != null)
            {
                foreach (MvkbearbItemViewModel item in this.RowCollection)
                {
                    if (item.DataChanged)
                    {
                        huge = true;
                        break;
                    }
                }
            }

            return huge;
        }

        /// <summary>
        /// Hands the triple to each row's SetVorgabemasse; the property setters fill only the
        /// changed axis and pass -1 for the others.
        /// </summary>
        void RefreshVorgabemasse(
             float x,
              float y,
              float z)
        {
            if (_rowCollection != null)
            {
                foreach (MvkbearbItemViewModel item in _rowCollection)
                {
                    item.SetVorgabemasse(x, y, z);
                }
            }
        }

        /// <summary>
        /// Maps the stored integer 1 to 10 onto the enum in the order listed, e.g. 4 gives
        /// BearbeitungenartKreis; 0, negatives and values above 10 fall back to
        /// BearbeitungenartGruppe.
        /// </summary>
        private BearbeitungType GetBearbType(int iType)
        {
            BearbeitungType eType = BearbeitungType.BearbeitungenartGruppe;

            switch (iType)
            {
                case 1:
                    eType = BearbeitungType.BearbeitungenartGruppe;
                    break;
                case 2:
                    eType = BearbeitungType.BearbeitungenartPunkt;
                    break;
                case 3:
                    eType = BearbeitungType.BearbeitungenartLinie;
                    break;
                case 4:
                    eType = BearbeitungType.BearbeitungenartKreis;
                    break;
                case 5:
                    eType = BearbeitungType.BearbeitungenartBogen;
                    break;
                case 6:
                    eType = BearbeitungType.BearbeitungenartRadiusbogen;
                    break;
                case 7:
                    eType = BearbeitungType.BearbeitungenartEckbogen;
                    break;
                case 8:
                    eType = BearbeitungType.BearbeitungenartRechteck;
                    break;
                case 9:
                    eType = BearbeitungType.BearbeitungenartSpezial;
                    break;
                case 10:
                    eType = BearbeitungType.BearbeitungenartBogenEBene;
                    break;
            }

            return eType;
        }
        public override void FillPropertyGrid(string mvkName)
        {
            switch (_prinzType)
            {
                // KMS rows get the default dimensions at creation; MVK rows in the next case are
                // created without them.
                case BearbeitungPrinzType.KMS:

                    _rowCollection = new ObservableCollection<MvkbearbItemViewModel>();
                    // The handler is attached before rows are added, but it ignores additions, so
                    // filling the grid does not mark the group changed.
                    _rowCollection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_rowCollection_CollectionChanged);

                    foreach (IBearbeitung item in _bearbeitungsCollection)
                    {
                        //Brutale Typumwandlung Notlösung 15-08-2017

                        BearbeitungType type = GetBearbType(item.Type);

                        // Rows built from loaded records pass true here, while
                        // AddNewBearbeitungenItem passes false for new ones.
                        MvkbearbItemViewModel newItem = MvkbearbItemViewModel.GetNewInstance(item, type, _vorgamassX, _vorgamassY, _vorgamassZ, true);

                        newItem.OnFavoritClick += new EventHandler(rowItem_OnFavoritClick);


                        newItem.OnImageShiftClick += new EventHandler(rowItem_OnImageShiftClick);
                        newItem.OnAddNewRow += OnAddNewRowMethod;
                        newItem.OnRemoveRow += OnRemoveRowMethod;
                        newItem.OnDuplicateRow += OnDuplicateRowMethod;

                        _rowCollection.Add(newItem);
                    }
                    break;

                case BearbeitungPrinzType.MVK:

                    //EINTRAGE MVK-BEARBEITUNGEN LADEN 

                    MvkbearbCollection mvkbearbCol = new MvkbearbCollection(_sqlConnect);
                    _rowCollection = new ObservableCollection<MvkbearbItemViewModel>();
                    _rowCollection.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_rowCollection_CollectionChanged);

                    foreach (IBearbeitung item in _bearbeitungsCollection)
                    {
                        //Brutale Typumwandlung Notlösung 15-08-2017

                        BearbeitungType type = GetBearbType(item.Type);

                        MvkbearbItemViewModel newItem = MvkbearbItemViewModel.GetNewInstance(item, type, true);

                        newItem.OnFavoritClick += new EventHandler(rowItem_OnFavoritClick);


                        newItem.OnImageShiftClick += new EventHandler(rowItem_OnImageShiftClick);

                        newItem.OnAddNewRow += OnAddNewRowMethod;
                        newItem.OnRemoveRow += OnRemoveRowMethod;
                        newItem.OnDuplicateRow += OnDuplicateRowMethod;


                        _rowCollection.Add(newItem);
                    }
                    break;
                // For other PrinzType values the previous RowCollection, possibly null, is kept.
                default:
                    break;
            }

        }


        /// <summary>
        /// Removing the row triggers _rowCollection_CollectionChanged, which flags the change and
        /// raises OnRemoveClick; a sender that is not a row in the list removes nothing.
        /// </summary>
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            RowCollection.Remove(sender as MvkbearbItemViewModel);
        }

        /// <summary>
        /// A row's add request always appends at the end, since no insert position is passed.
        /// </summary>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewBearbeitungenItem();
        }

        /// <summary>
        /// Inserts a fresh row right after the sender, then copies the sender's values into it
        /// through the GetCopyPasteValue and SetCopyPasteValue pair.
        /// </summary>
        private void OnDuplicateRowMethod(object sender, EventArgs e)
        {
            MvkbearbItemViewModel selItem = sender as MvkbearbItemViewModel;
            if (selItem != null)
            {
                MvkbearbItemViewModel newItem = AddNewBearbeitungenItem(selItem);
                if (newItem != null)
                {
                    object copyPasteVal = selItem.GetCopyPasteValue();
                    newItem.SetCopyPasteValue(copyPasteVal);
                }
            }
        }


        /// <summary>
        /// Remembers the clicking row for the later Update calls only when OnImageShiftClick has a
        /// subscriber; the original sender and args are passed on.
        /// </summary>
        private void rowItem_OnImageShiftClick(object sender, EventArgs e)
        {
            if (this.OnImageShiftClick != null)
            {
                _interactiveControl = sender as MvkbearbItemViewModel;//sets interactive Control 

                this.OnImageShiftClick(sender, e);
            }
        }

        /// <summary>
        /// Acts only when the right, a history type for the combo's FavoriteType, and the message
        /// broker are both present. A leading '#' is stripped from the value, so "#A1" becomes
        /// "A1". The combo is stored for SetPropertyGrid, OnFavoritClick is raised, and a
        /// NavigateItemMessage with NewOne set and the combo as callback handler is sent.
        /// </summary>
        void rowItem_OnFavoritClick(object sender, EventArgs e)
        {


            FavoriteComboBoxPropertyViewModel prop = sender as FavoriteComboBoxPropertyViewModel;
            SelectedObjItemType? right = HistoryTranslation.GetRight(prop.FavoriteType);
            if (prop != null && right != null && _messageBroker != null)
            {
                string valueString = string.Empty;
                if (!string.IsNullOrEmpty(prop.Value))
                {
                    valueString = prop.Value;
                    if (valueString[0] == '#')
                    {
                        valueString = valueString.Substring(1);
                    }
                }
         
                _favCombo = prop;

                if (this.OnFavoritClick != null)
                    this.OnFavoritClick.Invoke(BearbeitungType.BearbeitungenartGruppe, EventArgs.Empty);

                var args = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = prop,
                    CurrentType = right.Value,
                    FieldId = prop.FieldId,
                    FolderItem = valueString
                };
                args.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(args);
            }

        }

        /// <summary>
        /// Returns null; the records of this group are held per row in KmsBearb.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Writes a name chosen elsewhere into the combo from the last favorite click: editable
        /// combos update value and favorites and return, others select the entry by name. Does
        /// nothing before any favorite click.
        /// </summary>
        public void SetPropertyGrid(String name)
        {
            if (this._favCombo != null)
            {
                if (this._favCombo is ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel)
                {
                    (this._favCombo as ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel).SetValueAndActualizeFavorites (name);
                    return;
                }

                this._favCombo.SelectItemByName(name);
            }
        }

        /// <summary>
        /// Appends a new row at the end; same as passing null as insertAfter.
        /// </summary>
        public void AddNewBearbeitungenItem()
        {
            AddNewBearbeitungenItem(null);
        }

        /// <summary>
        /// Returns the new row, or null when RowCollection is null or PrinzType is neither KMS nor
        /// MVK.
        /// </summary>
        public MvkbearbItemViewModel AddNewBearbeitungenItem(MvkbearbItemViewModel insertAfter)
        {
            MvkbearbItemViewModel newItem = null;
            if (_rowCollection != null)
            {
                BearbeitungType eType = this.DefaultType;

                switch (_prinzType)
                {
                    case BearbeitungPrinzType.KMS:

                        // The new record is read with empty fields, tied to this group through
                        // KMSName, given DefaultType and numbered with the current count, e.g. Nr
                        // 3 when three rows exist.
                        KmsBearb newKMSItem = new KmsBearb(_sqlConnect);

                        (newKMSItem as ImosDataBase).ReadEmptyFields();

                        newKMSItem.KMSName = Name;
                        newKMSItem.Name = string.Empty;

                        //brutale Typumwandlung Notlösung 15-08-2017
                        newKMSItem.Type = (int)eType;
                        newKMSItem.Nr = _rowCollection.Count;

                        newItem = MvkbearbItemViewModel.GetNewInstance(newKMSItem, eType, _vorgamassX, _vorgamassY, _vorgamassZ, false);
                        newItem.OnFavoritClick += new EventHandler(rowItem_OnFavoritClick);


                        newItem.OnImageShiftClick += new EventHandler(rowItem_OnImageShiftClick);

                        newItem.OnAddNewRow += OnAddNewRowMethod;
                        newItem.OnRemoveRow += OnRemoveRowMethod;
                        newItem.OnDuplicateRow += OnDuplicateRowMethod;
                        newItem.IsExpanded = true; 
                        break;

                    case BearbeitungPrinzType.MVK:
                        // MVK records also get ChildNum, and because this GetNewInstance overload
                        // takes no dimensions, they are set afterwards with SetVorgabemasse.
                        Mvkbearb newMVKItem = new Mvkbearb(_sqlConnect);

                        ((ImosDataBase)newMVKItem).ReadEmptyFields();

                        newMVKItem.KMSName = Name;
                        newMVKItem.Name = string.Empty;

                        //brutale Typumwandlung Notlösung 15-08-2017
                        newMVKItem.Type = (int)eType;
                        newMVKItem.Nr = _rowCollection.Count;
                        newMVKItem.ChildNum = this.ChildNum;
                        newItem = MvkbearbItemViewModel.GetNewInstance(newMVKItem, eType, false);

                        newItem.OnFavoritClick += new EventHandler(rowItem_OnFavoritClick);
                        newItem.OnImageShiftClick += new EventHandler(rowItem_OnImageShiftClick);

                        newItem.OnAddNewRow += OnAddNewRowMethod;
                        newItem.OnRemoveRow += OnRemoveRowMethod;
                        newItem.OnDuplicateRow += OnDuplicateRowMethod;
                        newItem.IsExpanded = true;
                        newItem.SetVorgabemasse(_vorgamassX, _vorgamassY, _vorgamassZ);
                        break;
                    default:
                        break;
                }
                if (newItem != null)
                {
                    // When insertAfter is in the list at index i, the rows from i+1 on get Nr
                    // raised by one and the new row goes in at i+1; e.g. with Nr 0, 1, 2 and
                    // insertAfter at 0, the old rows become 0, 2, 3. Otherwise the row is
                    // appended. Update and SaveAs renumber every row before writing.
                    int indexOf = (insertAfter != null)
                        ? RowCollection.IndexOf(insertAfter) : -1;
                    if (indexOf >= 0)
                    {
                        //nachfolgende Item Nr erhöhen
                        for (int nr = ++indexOf, max = RowCollection.Count; nr < max; nr++)
                        {
                            MvkbearbItemViewModel current = RowCollection[nr];
                            if (current != null && current.KmsBearb != null)
                                ++current.KmsBearb.Nr;
                        }
                        // indexOf was already raised by the loop initializer, so this places the
                        // new row directly after insertAfter.
                        RowCollection.Insert(indexOf, newItem);
                    }
                    else
                        RowCollection.Add(newItem);
                }
            }
            return newItem;

        }

        /// <summary>
        /// Removal goes through RowCollection, so the Remove handler runs; an index outside 0 to
        /// Count-1 throws ArgumentOutOfRangeException. Nothing is removed unless CheckBool passes
        /// the non-null test.
        /// </summary>
        public void RemoveBearbeitungen(int index)
        {
            if (imosLogging.CheckBool(RowCollection != null, CoderE.WPF, SeverityE.Warning, "BearbeitungGroupPropertyGridViewModel" +
               ".RemoveBearbeitungen(int): RowCollection == <null>"))
            {
                RowCollection.RemoveAt(index);
            }
        }

        /// <summary>
        ///  the count of RowCollection 
        ///  If Mvk is Bearbeitungstype
        /// </summary>
        public int BearbeitungenCount
        {
            get
            {

                // Stays 0 when RowCollection is null.
                int count = 0;
                if (imosLogging.CheckBool(RowCollection != null, CoderE.WPF, SeverityE.Warning, "BearbeitungGroupPropertyGridViewModel.BearbeitungenCount.get: RowCollection == <null>"))
                {
                    count = RowCollection.Count;
                }
                return count;

            }
        }

        /// <summary>
        /// Renumbers the rows consecutively from nr, e.g. nr 5 with three rows gives 5, 6, 7, and
        /// writes each record through Insert. For rows with linear division, the seven listed types
        /// get their end point set to their start point, other types such as Punkt and Linie keep
        /// theirs, and Insert_I and End_Pt_I both become 8 before writing.
        /// </summary>
        public void Update(int nr)
        {
            foreach (var item in RowCollection)
            {

                item.KmsBearb.Nr = nr++;

                switch (_prinzType)
                {

                    case BearbeitungPrinzType.KMS:
                        //#1551.6 LängenTeilung
                        if (item.BearbeitungenLineareTeilung)
                        {
                            //Bug #1619, am Ende des vorhergehenden linearen Elementes anbinden  26-5-17
                            switch (item.Type)
                            {
                                case BearbeitungType.BearbeitungenartGruppe:
                                case BearbeitungType.BearbeitungenartKreis:
                                case BearbeitungType.BearbeitungenartBogen:
                                case BearbeitungType.BearbeitungenartRadiusbogen:
                                case BearbeitungType.BearbeitungenartEckbogen:
                                case BearbeitungType.BearbeitungenartRechteck:
                                case BearbeitungType.BearbeitungenartSpezial:
                                {
                                    item.KmsBearb.EPlinx = item.KmsBearb.SPlinx;
                                    item.KmsBearb.EPliny = item.KmsBearb.SPliny;
                                    item.KmsBearb.EPlinz = item.KmsBearb.SPlinz;
                                    break;
                                }
                            }
                            item.KmsBearb.Insert_I = 8;
                            item.KmsBearb.End_Pt_I = 8;
                        }

                        ((IimosData)item.KmsBearb).Insert();
                        break;
                    case BearbeitungPrinzType.MVK:
                        //#1528  5-4-17
                        Mvkbearb mvkbearb = (Mvkbearb)item.KmsBearb;
                        if (item.BearbeitungenLineareTeilung)
                        {
                            switch (item.Type)
                            {
                                case BearbeitungType.BearbeitungenartGruppe:
                                case BearbeitungType.BearbeitungenartKreis:
                                case BearbeitungType.BearbeitungenartBogen:
                                case BearbeitungType.BearbeitungenartRadiusbogen:
                                case BearbeitungType.BearbeitungenartEckbogen:
                                case BearbeitungType.BearbeitungenartRechteck:
                                case BearbeitungType.BearbeitungenartSpezial:
                                {
                                    mvkbearb.EPlinx = item.KmsBearb.SPlinx;
                                    mvkbearb.EPliny = item.KmsBearb.SPliny;
                                    mvkbearb.EPlinz = item.KmsBearb.SPlinz;
                                    break;
                                }
                            }
                            mvkbearb.Insert_I = 8;
                            mvkbearb.End_Pt_I = 8;
                        }
                        mvkbearb.Insert();
                        break;
                    default:
                        break;
                }
            }
            // Runs only after every row was written, so an exception in one Insert leaves the
            // change flags set.
            SetChange(false);
        }

        /// <summary>
        /// Same steps as Update, but every record also gets newname as KMSName and MVK records get
        /// the given childNum, while KMS records keep theirs. This object's Name is left unchanged.
        /// </summary>
        public void SaveAs(string newname, int childNum, int nr)
        {
            foreach (var item in RowCollection)
            {
                item.KmsBearb.KMSName = newname;
                item.KmsBearb.Nr = nr++;

                switch (_prinzType)
                {

                    case BearbeitungPrinzType.KMS:
                        //#1551.6 LängenTeilung
                        if (item.BearbeitungenLineareTeilung)
                        {
                            //Bug #1619, am Ende des vorhergehenden linearen Elementes anbinden  26-5-17
                            switch (item.Type)
                            {
                                case BearbeitungType.BearbeitungenartGruppe:
                                case BearbeitungType.BearbeitungenartKreis:
                                case BearbeitungType.BearbeitungenartBogen:
                                case BearbeitungType.BearbeitungenartRadiusbogen:
                                case BearbeitungType.BearbeitungenartEckbogen:
                                case BearbeitungType.BearbeitungenartRechteck:
                                case BearbeitungType.BearbeitungenartSpezial:
                                {
                                    item.KmsBearb.EPlinx = item.KmsBearb.SPlinx;
                                    item.KmsBearb.EPliny = item.KmsBearb.SPliny;
                                    item.KmsBearb.EPlinz = item.KmsBearb.SPlinz;
                                    break;
                                }
                            }
                            item.KmsBearb.Insert_I = 8;
                            item.KmsBearb.End_Pt_I = 8;
                        }

                        ((IimosData)item.KmsBearb).Insert();
                        break;
                    case BearbeitungPrinzType.MVK:
                        Mvkbearb mvkbearb = (Mvkbearb)item.KmsBearb;
                        if (item.BearbeitungenLineareTeilung)
                        {
                            //Bug #1619, am Ende des vorhergehenden linearen Elementes anbinden  26-5-17
                            switch (item.Type)
                            {
                                case BearbeitungType.BearbeitungenartGruppe:
                                case BearbeitungType.BearbeitungenartKreis:
                                case BearbeitungType.BearbeitungenartBogen:
                                case BearbeitungType.BearbeitungenartRadiusbogen:
                                case BearbeitungType.BearbeitungenartEckbogen:
                                case BearbeitungType.BearbeitungenartRechteck:
                                case BearbeitungType.BearbeitungenartSpezial:
                                {
                                    mvkbearb.EPlinx  = item.KmsBearb.SPlinx;
                                    mvkbearb.EPliny = item.KmsBearb.SPliny;
                                    mvkbearb.EPlinz = item.KmsBearb.SPlinz;
                                    break;
                                }
                            }
                            mvkbearb.Insert_I = 8;
                            mvkbearb.End_Pt_I = 8;
                        }
                        mvkbearb.ChildNum = childNum;
                        mvkbearb.Insert();
                        break;
                    default:
                        break;
                }
            }
            SetChange(false);
        }

        /// <summary>
        /// Detaches the favorite and image-shift handlers from every row and the collection
        /// handler, then clears the rows; detaching first keeps Clear from reaching the handler.
        /// </summary>
        protected override void Deinitialize()
        {
            if (this.RowCollection != null)
            {
                foreach (var item in this.RowCollection)
                {
                    item.OnFavoritClick -= rowItem_OnFavoritClick;
                    item.OnImageShiftClick -= rowItem_OnImageShiftClick;
                }
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;


                this.RowCollection.Clear();

            }

            base.Deinitialize();
        }


        /// <summary>
        /// Forwards to the row recorded by the last image-shift click; like the other methods that
        /// use _interactiveControl, it needs such a click first.
        /// </summary>
        public void UpdateStartPuntkXY(int value)
        {
            _interactiveControl.UpdateStartPuntkXY(value);
        }

        public void UpdateEndPuntkXY(int value)
        {
            _interactiveControl.UpdateEndPuntkXY(value);
        }
        //#1852 6-10-17
        internal void UpdateStartPuntkZ(int value)
        {
            // A value of 1 sets the 4 flag in Insert_I, and any other value clears it.
            if (value == 1)
                _interactiveControl.KmsBearb.Insert_I |= 4;
            else
                _interactiveControl.KmsBearb.Insert_I &= ~4;
        }

        public void UpdateOrientierung(int value)
        {
            _interactiveControl.UpdateOrientierung(value);
        }

        /// <summary>
        /// Sets this group's flag and every row's flag to the same value; Update and SaveAs call it
        /// with false after writing.
        /// </summary>
        public override void SetChange(bool change)
        {
            this.DataChanged = change;

            foreach (MvkbearbItemViewModel rowItem in this.RowCollection)
            {
                rowItem.SetChange(change);
            }
        }

        /// <summary>
        /// Applies to all rows, not only the one from the last image-shift click.
        /// </summary>
        public void UpdateLineareTeilung(bool enable)
        {
            foreach (MvkbearbItemViewModel rowItem in this.RowCollection)
            {
                rowItem.UpdateLineareTeilung(enable);
            }
        }

        public void UpdateRichtung(int value)
        {
            _interactiveControl.UpdateRichtung(value);
        }

        /// <summary>
        /// Counterpart of UpdateStartPuntkZ: it edits End_Pt_I on the recorded row's data directly
        /// instead of calling a row method.
        /// </summary>
        public void UpdateEndPuntkZ(int value)
        {
            // A value of 1 sets the 4 flag in End_Pt_I, and any other value clears it.
            if (value == 1) 
            _interactiveControl.KmsBearb.End_Pt_I |= 4;
            else
            _interactiveControl.KmsBearb.End_Pt_I &= ~4;
        }

        public void UpdateEndform(int value)
        {
            _interactiveControl.UpdateEndform(value);
        }

        /// <summary>
        /// Gets all Properties (besides the Bearbeitung property within the list)
        /// </summary>
        public IList<GridRowItemViewModel> GetListProperties()
        {
            // Builds a new list each call, so later changes to RowCollection do not show in it.
            IList<GridRowItemViewModel> list = new List<GridRowItemViewModel>();

            foreach (var item in this.RowCollection)
            {
                list.Add(item as GridRowItemViewModel);
            }
            return list;
        }


        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            // Also returns a new list of the rows on every call.
            return this.RowCollection.ToList<GridRowItemViewModel>();
        }

        /// <summary>
        /// The id is built from the text "Bearbeitungen", prinzType, type and the runtime class
        /// GUID, so each subclass gets its own id. Any exception is logged and swallowed, letting
        /// Init finish.
        /// </summary>
        public void SetUniqueId(BearbeitungPrinzType prinzType, BearbeitungType type, int ChildNum)
        {
            try
            {
                SetUniqueIdString("Bearbeitungen",
                   prinzType,
                   type,
                   this.GetType().GUID);
            }
            catch (Exception e)
            {
                imosLogging.Log(CoderE.WPF, e, null);
            }
        }

        #endregion Properties
    }
}
