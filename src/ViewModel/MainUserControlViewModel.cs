using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using EnumShare;
using imos.Data.Model;
using imos.Data.Services.Data.Mem;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using imos.Settings;
using imos.Settings.Constraints;
using imosLibrary.imos.Translation.Constraints;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// The element manager as the host shows it: the DataContext of View/MainUserControlView and
    /// its ElementManagerView. It holds the tree of record kinds (HierarchyItems), the editor area
    /// (ContentSnapIn, whose editor shows its folder tree, favourites and variables) and the ribbon
    /// bar, and sets them going. A chosen kind (ISelectedHierarchyItemMessage) opens its editor; a
    /// field that asks for a record of another kind (INavigateItemMessage) gets a history step with
    /// the editor of that kind, and the ribbon bar's OK hands the chosen record back to the field,
    /// its Cancel drops the step.
    /// </summary>
    public class MainUserControlViewModel : ViewModelBaseDisposable
    {
        /// <summary>The record kinds that have an editor, in the order of ContentViewModel's factory.</summary>
        private static readonly SelectedObjItemType[] Kinds =
        {
            SelectedObjItemType.MATERIAL, SelectedObjItemType.ARTICLECATEGORY, SelectedObjItemType.DOCMAN, SelectedObjItemType.CAMMaschine,
            SelectedObjItemType.CAMWORKFLOW, SelectedObjItemType.CAMToolType, SelectedObjItemType.CAMTOOL, SelectedObjItemType.KALKULATION_OBB,
            SelectedObjItemType.KONSTREGELN_OBB, SelectedObjItemType.EINZELTEILE_OBB, SelectedObjItemType.EINZELTEILE_MITBOE, SelectedObjItemType.EINZELTEILE_UNTBOE,
            SelectedObjItemType.ARBEITSPLAENE, SelectedObjItemType.ARBEITSSCHRITTEN, SelectedObjItemType.KALKULATIONSPRINZIPIEN, SelectedObjItemType.EINZELTEILE_KSETSEI,
            SelectedObjItemType.EINZELTEILE_MITTELSEITEN, SelectedObjItemType.EINZELTEILE_RUECKWAENDE, SelectedObjItemType.EINZELTEILE_TUEREN, SelectedObjItemType.EINZELTEILE_SCHUBKAESTEN,
            SelectedObjItemType.EINZELTEILE_FALTSCHIEBETUEREN, SelectedObjItemType.EINZELTEILE_EINLEGEBODEN, SelectedObjItemType.EINZELTEILE_BLENDEN, SelectedObjItemType.LANGTEILE_ARBPLTTEN,
            SelectedObjItemType.LANGTEILE_KRANZLST, SelectedObjItemType.LANGTEILE_LICHTLST, SelectedObjItemType.LANGTEILE_SOCKELLST, SelectedObjItemType.GRIFFE_SCHLOESSER,
            SelectedObjItemType.GRIFFHOEHENPRINZIPIEN, SelectedObjItemType.SCHUBKAESTEN_HETTICH_4_0, SelectedObjItemType.VERBINDER_ALLGEMEIN_4_0, SelectedObjItemType.NUTVERERBUNGSPRINZIPIEN,
            SelectedObjItemType.TRENNPRINZIPIEN, SelectedObjItemType.VERBINDUNGSSITUATIONEN, SelectedObjItemType.VERBINDERSETS, SelectedObjItemType.VERBINDER,
            SelectedObjItemType.VERBINDUNGSTYPEN, SelectedObjItemType.BAUTEILAUSPRAEGUNG, SelectedObjItemType.MASSVARIABLEN_KAUFTEILE, SelectedObjItemType.BESCHICHTUNGEN,
            SelectedObjItemType.PROFILE, SelectedObjItemType.FARBPRINZIPIEN, SelectedObjItemType.AUSSENKONTUREN, SelectedObjItemType.INNENKONTUREN,
            SelectedObjItemType.GRUNDFORMEN, SelectedObjItemType.PROFILGEOMETRIEN, SelectedObjItemType.QUERSCHNITTSGEOMETRIEN, SelectedObjItemType.DESCRIPTOREN_KONSTRUKTIONSPRINZIPIEN,
            SelectedObjItemType.TEILEKLASSEN, SelectedObjItemType.BEARBEITUNGSGRUPPEN, SelectedObjItemType.FERTIGUNGSPRINZIPIEN, SelectedObjItemType.AUSGABEN_TABELLEN,
            SelectedObjItemType.ADRESSEN, SelectedObjItemType.CONDITION_PAYMENT, SelectedObjItemType.CONDITION_DELIVERY, SelectedObjItemType.CAM_BEARBEITUNGEN,
            SelectedObjItemType.CAM_COMPONENTS, SelectedObjItemType.REPORT_TEMPLATE, SelectedObjItemType.CONDITIONSPRINCIPLE, SelectedObjItemType.CATEGORY,
            SelectedObjItemType.VARIABLEMAIN, SelectedObjItemType.VARIABLETECHNIC, SelectedObjItemType.VARIABLEEKSAVE2, SelectedObjItemType.ARTICLE,
            SelectedObjItemType.INSPIRATION, SelectedObjItemType.ARTIKEL_KENNZEICHNUNG, SelectedObjItemType.BASIC_DIMENSIONING, SelectedObjItemType.POSTPROCESSING_BATCHOUTPUT,
            SelectedObjItemType.ARTICLESERIES, SelectedObjItemType.USERCALCULATIONPRINCIPLE, SelectedObjItemType.MANUFACTURERINFORMATIONPRINCIPLE, SelectedObjItemType.POSTPROCESSING_BORDER,
            SelectedObjItemType.DESIGNSPEC, SelectedObjItemType.POSTPROCESSING_CUTLIST, SelectedObjItemType.POSTPROCESSING_SQLVIEWCUTLIST, SelectedObjItemType.POSTPROCESSING_BARCODE,
            SelectedObjItemType.VARIABLESLIST, SelectedObjItemType.POSTPROCESSING_FLOORDIMENSIONING, SelectedObjItemType.POSTPROCESSING_ELEVATIONDIMENSIONING,
        };

        private readonly IMessageBroker _messageBroker;
        /// <summary>The fields that asked for the records of the open history steps, the latest last.</summary>
        private readonly Stack<INavigateItemMessage> _navigations = new Stack<INavigateItemMessage>();
        private HistoryContentViewModel _contentSnapIn;
        private bool _isVariableListVisible = true;
        private bool _isFavouriteListVisible = true;
        /// <summary>Set while a hierarchy item is selected to show where the editor came from.</summary>
        private bool _restoringSelection;

        public MainUserControlViewModel()
        {
            RegisterServices();
            ServiceLocator.TryResolve(out _messageBroker);
            HierarchyItems = new ObservableCollection<HierachyTreeViewItem>(Kinds.Select(kind => new HierachyTreeViewItem { Name = kind.ToString(), Type = kind }));
            foreach (HierachyTreeViewItem item in HierarchyItems)
                item.PropertyChanged += HierarchyItem_PropertyChanged;
            RibbonBar = new RibbonBarViewModel();
            RibbonBar.OnRibbonBarOkButtonClickEvent += (sender, e) => CloseHistoryStep(true);
            RibbonBar.OnRibbonBarCancelButtonClickEvent += (sender, e) => CloseHistoryStep(false);
            RibbonBar.RegisterMessages();
            ContentSnapIn = new HistoryContentViewModel();
            VariableCommand = new RelayCommand(o => IsVariableListVisible = !IsVariableListVisible);
            FavouriteCommand = new RelayCommand(o => IsFavouriteListVisible = !IsFavouriteListVisible);
            RegisterMessages();
        }

        /// <summary>The tree of record kinds; selecting one opens its editor.</summary>
        public ObservableCollection<HierachyTreeViewItem> HierarchyItems { get; }

        public RibbonBarViewModel RibbonBar { get; }

        /// <summary>The editor area: the open kind's editor and its page.</summary>
        public HistoryContentViewModel ContentSnapIn
        {
            get { return _contentSnapIn; }
            private set
            {
                if (_contentSnapIn != null)
                    _contentSnapIn.PropertyChanged -= ContentSnapIn_PropertyChanged;
                _contentSnapIn = value;
                _contentSnapIn.PropertyChanged += ContentSnapIn_PropertyChanged;
                OnPropertyChanged(() => ContentSnapIn);
                OnEditorChanged();
            }
        }

        /// <summary>The editor areas that wait for a history step to end, the latest last.</summary>
        public ObservableCollection<HistoryContentViewModel> History { get; } = new ObservableCollection<HistoryContentViewModel>();

        /// <summary>The open kind's editor, whose folder tree, favourites and variables are shown beside its page.</summary>
        public ContentBaseItemViewModel Editor => ContentSnapIn.ParentContentViewModel;

        public bool IsVariableListVisible
        {
            get { return _isVariableListVisible; }
            set { SetProperty(ref _isVariableListVisible, value, () => IsVariableListVisible); OnPropertyChanged(() => StateEM); }
        }

        public bool IsFavouriteListVisible
        {
            get { return _isFavouriteListVisible; }
            set { SetProperty(ref _isFavouriteListVisible, value, () => IsFavouriteListVisible); OnPropertyChanged(() => StateEM); }
        }

        /// <summary>ElementManagerView.States: which of the variables and favourites lists are shown.</summary>
        public int StateEM
        {
            get
            {
                bool variables = IsVariableListVisible && Editor != null && !Editor.IsVariablesHidden && Editor.ListVariable != null;
                bool favourites = IsFavouriteListVisible && Editor != null && !Editor.IsFavoritesHidden && Editor.FavouriteList != null;
                return variables && favourites ? 2 : variables ? 0 : favourites ? 1 : 3;
            }
        }

        /// <summary>ElementManagerView.ButtonsState: the list buttons the open editor offers.</summary>
        public int ButtonsVisibility
        {
            get
            {
                bool variables = Editor != null && !Editor.IsVariablesHidden && Editor.ListVariable != null;
                bool favourites = Editor != null && !Editor.IsFavoritesHidden && Editor.FavouriteList != null;
                return !variables && !favourites ? 0 : !variables ? 1 : 2;
            }
        }

        public RelayCommand VariableCommand { get; }

        public RelayCommand FavouriteCommand { get; }

        /// <summary>The project's own services that the code resolves, where the host registered none (as VariableController.ShowDialog does).</summary>
        private static void RegisterServices()
        {
            if (!ServiceLocator.Has<IMessageBroker>())
                ServiceLocator.Add<IMessageBroker>(new MessageBroker());
            if (!ServiceLocator.Has<SQLFieldInfoService>())
                ServiceLocator.Add(new SQLFieldInfoService());
            if (!ServiceLocator.Has<IEnumLocalizer>())
                ServiceLocator.Add<IEnumLocalizer>(new EnumLocalizer());
            if (!ServiceLocator.Has<IArticleXmlAttrNamesDataMem>())
                ServiceLocator.Add<IArticleXmlAttrNamesDataMem>(new ArticleXmlAttrNamesDataMem());
            if (!ServiceLocator.Has<IConditionsAttrNameDataMem>())
                ServiceLocator.Add<IConditionsAttrNameDataMem>(new ConditionsAttrNameDataMem());
            if (!ServiceLocator.Has<IConditionsAttrVisibilityDataMem>())
                ServiceLocator.Add<IConditionsAttrVisibilityDataMem>(new ConditionsAttrVisibilityDataMem());
            if (!ServiceLocator.Has<IImosFolderTreeImageLibrary>())
                ServiceLocator.Add<IImosFolderTreeImageLibrary>(new ImosFolderTreeImageLibrary());
            if (!ServiceLocator.Has<IimosFavoriteList>())
                ServiceLocator.Add<IimosFavoriteList>(new imosFavoriteList());
            if (!ServiceLocator.Has<IimosDataList>())
                ServiceLocator.Add<IimosDataList>(new imosDataList());
            if (!ServiceLocator.Has<ISettingsStore>())
                ServiceLocator.Add<ISettingsStore>(new SettingsStore(Properties.Settings.Default));
            if (!ServiceLocator.Has<IDndHandler>())
                ServiceLocator.Add<IDndHandler>(new DndHandler());
            if (!ServiceLocator.Has<IImosUserRights>())
                ServiceLocator.Add<IImosUserRights>(new ImosUserRights());
        }

        public override void RegisterMessages()
        {
            _messageBroker.AddReceiver<ISelectedHierarchyItemMessage>(OnSelectedHierarchyItem);
            _messageBroker.AddReceiver<INavigateItemMessage>(OnNavigateItem);
            _messageBroker.AddReceiver<IFindAndSelectFolderItemMessage>(OnFindAndSelectFolderItem);
        }

        public override void UnregisterMessages()
        {
            _messageBroker.RemoveReceiver<ISelectedHierarchyItemMessage>(OnSelectedHierarchyItem);
            _messageBroker.RemoveReceiver<INavigateItemMessage>(OnNavigateItem);
            _messageBroker.RemoveReceiver<IFindAndSelectFolderItemMessage>(OnFindAndSelectFolderItem);
        }

        /// <summary>A kind selected in the tree is announced, so that the host's choices (ISelectedHierarchyItemMessage) take the same way.</summary>
        private void HierarchyItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = (HierachyTreeViewItem)sender;
            if (e.PropertyName == nameof(HierachyTreeViewItem.IsSelected) && item.IsSelected && !_restoringSelection)
                _messageBroker.TryReceive<ISelectedHierarchyItemMessage>(new SelectedHierarchyItemMessage { SelectedItem = item.Type });
        }

        /// <summary>Opens the editor of the kind.</summary>
        private void OnSelectedHierarchyItem(ISelectedHierarchyItemMessage message)
        {
            ContentSnapIn.ShowHierarchyTreeView(message.SelectedItem, message.Data);
        }

        /// <summary>
        /// A field asks for a record of another kind: the editor area waits in the history, and a
        /// new one shows the editor of that kind with the field's record selected.
        /// </summary>
        private void OnNavigateItem(INavigateItemMessage message)
        {
            ContentSnapIn.SelectedHierarchyItem = HierarchyItems.FirstOrDefault(i => i.IsSelected);
            Editor?.UnregisterMessages();
            History.Add(ContentSnapIn);
            _navigations.Push(message);
            ContentSnapIn = new HistoryContentViewModel();
            ContentSnapIn.ShowHierarchyTreeView(message.CurrentType, message.Data);
            SelectRecord(message.FolderItem);
            RibbonBar.IsOkCancelVisible = true;
        }

        /// <summary>The record chosen in the favourites or variables pane is selected in the open editor's tree.</summary>
        private void OnFindAndSelectFolderItem(IFindAndSelectFolderItemMessage message)
        {
            SelectRecord(message.Name);
        }

        private void SelectRecord(string name)
        {
            IFolderTreeViewModel tree = Editor?.TreeViewModel;
            if (tree != null && !string.IsNullOrEmpty(name))
                tree.SelectedItem = tree.FindFirstElement(i => !i.IsDirectory && i.CompareName(name) == 0);
        }

        /// <summary>
        /// Ends the latest history step. On OK the record selected in the step's editor goes back
        /// to the field that asked for it (through its IHistoryTreeAble, else to the page that
        /// shows the field); when the field doesn't take it, the step stays open.
        /// </summary>
        private void CloseHistoryStep(bool accept)
        {
            if (History.Count == 0)
                return;
            INavigateItemMessage message = _navigations.Peek();
            IFolderItem chosen = Editor?.TreeViewModel?.SelectedItem;
            string name = chosen != null && !chosen.IsDirectory ? chosen.Name : null;
            accept = accept && name != null;
            if (accept && message.HistoryTreeCallbackHandler != null && !message.HistoryTreeCallbackHandler.HistoryTreeAccept(name))
                return;
            if (!accept)
                message.HistoryTreeCallbackHandler?.HistoryTreeCancel();

            _navigations.Pop();
            HistoryContentViewModel previous = History[History.Count - 1];
            History.RemoveAt(History.Count - 1);
            ContentSnapIn.Dispose();
            ContentSnapIn = previous;
            Editor?.RegisterMessages();
            if (accept && message.HistoryTreeCallbackHandler == null)
                previous.SetFromHistory(message.CurrentType, name, message.FieldId);
            RibbonBar.IsOkCancelVisible = History.Count > 0;

            _restoringSelection = true;
            if (previous.SelectedHierarchyItem is HierachyTreeViewItem item)
                item.IsSelected = true;
            _restoringSelection = false;
        }

        private void ContentSnapIn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ContentViewModel.ContentSnapIn))
                OnEditorChanged();
        }

        private void OnEditorChanged()
        {
            OnPropertyChanged(() => Editor);
            OnPropertyChanged(() => StateEM);
            OnPropertyChanged(() => ButtonsVisibility);
        }

        protected override void Deinitialize()
        {
            UnregisterMessages();
            RibbonBar.UnregisterMessages();
            RibbonBar.Dispose();
            foreach (HistoryContentViewModel content in History)
                content.Dispose();
            ContentSnapIn.Dispose();
        }
    }
}
