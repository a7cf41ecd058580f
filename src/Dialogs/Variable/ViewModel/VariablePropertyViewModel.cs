/*
 * Builds the variable dialog's grid as a two-level tree from the variables read through the SQL
 * connection, with families at the top level holding their variables. It routes every edit to one
 * of three trackers: master data changes go to VariableModelService, value set entries to
 * WertesatzModelService, and order and article values to VariableDialogModelService. Field edits
 * come back through the field generator's OnDataChanged event. Ribbon commands arrive as
 * IVariableRibbonBarCommandMessage through the message broker, and key commands arrive through
 * ITreeKeyBindings. Nothing reaches the database until SAVE or APPLY runs Save. The constructor
 * loads the tree and registers for messages; Deinitialize unregisters and stores which families
 * were open.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.Dialogs.Variable.Behaviors;
using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using imos.Translation;
using WPFFramework.ViewModel.FolderTree.Common;
using WPFFramework.ViewModel.FolderTree.Constraints;
using WPFFramework.ViewModel.FolderTree;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    /// <summary>
    /// The variable grid of the variable dialog: the tree of families and variables with their
    /// master, order, article, value set and spec values. It carries out the ribbon's commands on
    /// the tree and keeps the changes in the services until they are saved or applied.
    /// </summary>
    public class VariablePropertyViewModel : ViewModelBaseDisposable, ITreeKeyBindings
    {
        /// <summary>
        /// Shared with every row the tree creates, so a row's setters and drops and the grid's Save
        /// and Reset all work on the same tracked state.
        /// </summary>
        protected readonly VariableModelService _variableModelService;
        protected readonly VariableDialogModelService _variableDialogModelService;
        protected readonly WertesatzModelService _wertesatzModelService;
        protected readonly DesignSpecService _designSpecService;
        protected readonly VariableDialogModel _variableDialogModel;

        /// <summary>
        /// Makes every editable field of the rows; its OnDataChanged event is how an edit in any
        /// field reaches this view model.
        /// </summary>
        private readonly VariableFieldGenerator _generator;
        /// <summary>
        /// Keeps the names of the expanded families per order (and article set) between openings of
        /// the dialog.
        /// </summary>
        private readonly IVariableDialogExpandedNodesService _expandedNodesService = new VariableDialogExpandedNodesService();
        private DesignSpecConflictService _designSpecConflictService;
        private ISQLConnect _sqlConnect;
        private IMSGFile _msgFile;
        private IMessageBroker _messageBrokerService;
        private Collection<IFolderItem> _selectedItems;
        /// <summary>
        /// The rows noted by CutCommand for a later paste; null or empty means nothing is cut.
        /// </summary>
        private List<IFolderItem> _cutItems;
        private bool _isDetailsVisible = true;
        /// <summary>
        /// The value set chosen for the Wertesatz2 column, handed to rows that are made after the
        /// choice.
        /// </summary>
        private string _wertesatz2Name;

        /// <summary>
        /// The dialog the host opens: variables are picked through the host's element manager.
        /// </summary>
        public VariablePropertyViewModel(VariableModelService variableModelService,
            VariableDialogModelService variableDialogModelService,
            WertesatzModelService wertesatzModelService,
            DesignSpecService designSpecService,
            VariableDialogModel variableDialogModel)
            : this(variableModelService, variableDialogModelService, wertesatzModelService, designSpecService, variableDialogModel, new DialogVarHandler(), new DialogFavoriteHandler())
        {
        }

        /// <summary>
        /// Takes the variable and favourite handlers from the caller; the other constructor passes
        /// the dialog's own ones.
        /// </summary>
        public VariablePropertyViewModel(VariableModelService variableModelService,
            VariableDialogModelService variableDialogModelService,
            WertesatzModelService wertesatzModelService,
            DesignSpecService designSpecService,
            VariableDialogModel variableDialogModel,
            BaseVarHandler varHandler,
            IFavoriteHandler favoriteHandler)
        {
            _variableModelService = variableModelService;
            _variableDialogModelService = variableDialogModelService;
            _wertesatzModelService = wertesatzModelService;
            _designSpecService = designSpecService;
            _variableDialogModel = variableDialogModel;
            _generator = new VariableFieldGenerator { IsVariableDialog = true, VarHandler = varHandler, FavoriteHandler = favoriteHandler };
            // Unhooked again in Deinitialize before the generator is disposed.
            _generator.OnDataChanged += Generator_OnDataChanged;

            // Runs last because LoadTree needs the services and the generator assigned above. It
            // sets Tree and Root, which the lazily made DesignSpecConflictService captures.
            Initialize();
        }

        #region Properties

        public ISQLConnect SqlConnect
        {
            get
            {
                // Resolved on first use; it stays null when no connection is registered, and a
                // later read tries again.
                if (_sqlConnect == null) ServiceLocator.TryResolve(out _sqlConnect);
                return _sqlConnect;
            }
        }

        public IMSGFile MsgFile => _msgFile ?? (_msgFile = ServiceLocator.Resolve<IMSGFile>());

        public IMessageBroker MessageBrokerService => _messageBrokerService ?? (_messageBrokerService = ServiceLocator.Resolve<IMessageBroker>());

        public VariableDialogModelService VariableDialogModelService => _variableDialogModelService;

        public IFolderTreeViewModel Tree { get; private set; }

        /// <summary>
        /// The root of the tree; its sub items are the tree's top level (Tree.FolderData).
        /// </summary>
        public IFolderItem Root { get; private set; }

        /// <summary>
        /// Made on first use with the Tree of that moment, which LoadTree has already set by the
        /// time the constructor returns.
        /// </summary>
        public DesignSpecConflictService DesignSpecConflictService => _designSpecConflictService ?? (_designSpecConflictService = new DesignSpecConflictService(Tree, _variableDialogModelService));

        /// <summary>
        /// The rows selected in the grid; the first one is the selected item.
        /// </summary>
        public Collection<IFolderItem> SelectedItems
        {
            get { return _selectedItems; }
            set
            {
                _selectedItems = value;
                OnPropertyChanged(() => SelectedItems);
                // Every selection change is broadcast; a null selection sends null for both the
                // selected item and the selected items.
                MessageBrokerService.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = value?.FirstOrDefault(), SelectedItems = value });
            }
        }

        public bool IsDetailsVisible
        {
            get { return _isDetailsVisible; }
            set
            {
                _isDetailsVisible = value;
                OnPropertyChanged(() => IsDetailsVisible);
            }
        }

        /// <summary>
        /// The key bindings of TreeKeyBindingsBehavior are always active in this grid.
        /// </summary>
        public bool IsKeyboardBindingsEnabled => true;

        #endregion

        protected override void Initialize()
        {
            base.Initialize();
            // The tree is loaded before registration, so no ribbon command can reach the grid
            // before its rows exist.
            LoadTree();
            RegisterMessages();
        }

        /// <summary>
        /// The expanded families are kept for the next opening of the same order (and articles).
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
            UnregisterMessages();
            // Collects the expanded rows on both tree levels by name and hands them to the service
            // for the next opening.
            _expandedNodesService.SetExpandedNames(_variableDialogModelService, VariableItems().Where(i => i.IsExpanded).Select(i => i.Name).ToList());
            _generator.OnDataChanged -= Generator_OnDataChanged;
            _generator.Dispose();
        }

        public override void RegisterMessages()
        {
            base.RegisterMessages();
            // Ribbon commands reach the grid only through this receiver, which UnregisterMessages
            // removes again.
            MessageBrokerService.AddReceiver<IVariableRibbonBarCommandMessage>(OnRibbonBarCommand);
        }

        public override void UnregisterMessages()
        {
            base.UnregisterMessages();
            MessageBrokerService.RemoveReceiver<IVariableRibbonBarCommandMessage>(OnRibbonBarCommand);
        }

        #region Tree

        /// <summary>
        /// Families hold the variables that name them; the others stand at the top level. An
        /// article dialog shows only the articles' variables.
        /// </summary>
        private void LoadTree()
        {
            // The root is a VariableDialogRootFolderItem, so a variable moved to the top level
            // leaves its family and is tracked as changed.
            var root = new VariableDialogRootFolderItem(_variableModelService) { SubItems = new ObservableCollection<IFolderItem>() };
            Root = root;
            // The tree shows the root's sub items, so adding to root.SubItems adds a top-level
            // row.
            Tree = new ImosFolderTreeViewModel { FolderData = root.SubItems };

            var variables = new ImosCollection(SqlConnect).GetimosDataCollection().OfType<Imos>().ToList();
            var families = new Dictionary<string, IFolderItem>();
            // Families are made first so that each variable can find its family row by name. A
            // later family of the same name replaces the earlier one in the map.
            foreach (var family in variables.Where(v => v.Typ == (int)Imos.EType.FAMILY))
            {
                var item = CreateFolderItem(family, root);
                item.SubItems = new ObservableCollection<IFolderItem>();
                families[family.Name] = item;
            }

            // The names stored at the last closing for this dialog's order; a family is opened
            // only when its name is in this set.
            var expanded = new HashSet<string>(_expandedNodesService.GetExpandedNames(_variableDialogModelService));
            foreach (var variable in variables.Where(v => v.Typ != (int)Imos.EType.FAMILY && IsShown(v)))
            {
                // A variable whose family is null, empty or not among the loaded families is
                // placed at the top level.
                families.TryGetValue(variable.Family ?? string.Empty, out var parent);
                (parent ?? root).SubItems.Add(CreateFolderItem(variable, parent ?? root));
            }

            // Families are added after the variables without family, so they follow them at the
            // top level. In an article dialog, a family holding no shown variable is left out.
            foreach (var family in families.Values.Where(f => f.HasSubItems || !_variableDialogModelService.IsArticleDialog))
            {
                family.IsExpanded = expanded.Contains(family.Name);
                root.SubItems.Add(family);
            }
        }

        private bool IsShown(Imos variable)
        {
            // Outside an article dialog every variable is shown; inside one, only names found in
            // either of the two article name sets.
            return !_variableDialogModelService.IsArticleDialog ||
                   _variableDialogModelService.ArticleVariableNamesUnion.Contains(variable.Name) ||
                   _variableDialogModelService.ArticleVariableNamesExtended.Contains(variable.Name);
        }

        /// <summary>
        /// A row for the variable below parent (not yet added to it).
        /// </summary>
        public IFolderItem CreateFolderItem(Imos imos, IFolderItem parent)
        {
            // FieldFactory sends field creation through the shared generator, so edits come back
            // through Generator_OnDataChanged. Wertesatz2Name copies the current choice, so a new
            // row compares against the same value set as the others.
            var item = new VariableDialogImosFolderItem(imos, parent, _variableModelService, _variableDialogModelService, _wertesatzModelService, _designSpecService)
            {
                FieldFactory = (type, data, valueField) => _generator.GenerateField(null, type, data, valueField),
                Wertesatz2Name = _wertesatz2Name,
            };
            // Without a registered image library the row gets no icon.
            if (ServiceLocator.TryResolve(out IImosFolderTreeImageLibrary imageLibrary))
            {
                SetIcon(item, imageLibrary);
            }
            return item;
        }

        private static void SetIcon(VariableDialogImosFolderItem item, IImosFolderTreeImageLibrary imageLibrary)
        {
            item.Icon = imageLibrary.GetImage(item);
        }

        private IEnumerable<VariableDialogImosFolderItem> VariableItems()
        {
            // Walks two levels only, the top-level rows and their direct sub items, which is the
            // depth that LoadTree and NewVariable build.
            return Root.SubItems.OfType<VariableDialogImosFolderItem>()
                .SelectMany(i => new[] { i }.Concat((i.SubItems ?? new ObservableCollection<IFolderItem>()).OfType<VariableDialogImosFolderItem>()));
        }

        public void RefreshSpecValues()
        {
            foreach (var item in VariableItems())
            {
                // Only raises change notifications; the rows read their values anew from the
                // DesignSpecService when the grid asks.
                item.RefreshSpecValue();
            }
        }

        public bool HasToResolveSpecConflicts()
        {
            return DesignSpecConflictService.HasToResolveSpecConflicts();
        }

        /// <summary>
        /// A field changed its record: the change goes to the service that keeps it.
        /// </summary>
        private void Generator_OnDataChanged(object sender, DataChangedEventArgs e)
        {
            // Finds the row that owns the changed record, by reference, among its master, order,
            // article and both value set records. The comparisons touch the lazily built records,
            // so the rows checked before the match build them.
            var item = VariableItems().FirstOrDefault(i => i.Imos == e.Data || i.OrderData == e.Data || i.ArticleData == e.Data ||
                                                           i.WertesatzData == e.Data || i.Wertesatz2Data == e.Data);
            if (item == null)
            {
                // A record that belongs to no visited row is ignored, and no change message is
                // sent for it.
                return;
            }

            // The order and article records are copies of the master Imos, so they are checked
            // before the master fallback. Their values go to the dialog state, not to master data.
            if (e.Data == item.OrderData)
            {
                item.SetOrderValue(e.Value as string);
            }
            else if (e.Data == item.ArticleData)
            {
                item.SetArticleValue(e.Value as string);
            }
            else if (e.Data is ITransvar transvar)
            {
                // A value set entry is listed once and on Save is deleted, updated or inserted.
                _wertesatzModelService.Track(transvar);
            }
            else
            {
                // Any other change is to the master record; an unsaved new variable stays an
                // insert, because Track keeps it that way.
                _variableModelService.Track(item.Imos, EVariableTrackState.Update);
            }

            // Sent after the change is tracked, whatever kind of record it was.
            MessageBrokerService.TryReceive<IDataChangedMessage>(new DataChangedMessage { Data = e.Data });
        }

        #endregion

        #region Ribbon commands

        private void OnRibbonBarCommand(IVariableRibbonBarCommandMessage message)
        {
            switch (message.Command)
            {
                case RIBBON_BAR_COMMAND.SAVE:
                    Save();
                    break;
                case RIBBON_BAR_COMMAND.APPLY:
                    // APPLY writes the changes first, then marks both the dialog service and the
                    // spec service as applied.
                    Save();
                    _variableDialogModelService.IsApplied = true;
                    _designSpecService.IsApplied = true;
                    break;
                case RIBBON_BAR_COMMAND.DISCARD:
                    // Drops the unsaved order and article values and the tracked variable and
                    // value set changes; the design spec service is left as it is.
                    _variableDialogModelService.Reset();
                    _variableModelService.Reset();
                    _wertesatzModelService.Reset();
                    break;
                case RIBBON_BAR_COMMAND.NEW_VARIABLE:
                    NewVariable(Imos.EType.UNDEFINED);
                    break;
                case RIBBON_BAR_COMMAND.NEW_VARIABLE_FAMILY:
                    NewVariable(Imos.EType.FAMILY);
                    break;
                case RIBBON_BAR_COMMAND.DELETE:
                    DeleteCommand();
                    break;
                case RIBBON_BAR_COMMAND.CUT:
                    CutCommand();
                    break;
                case RIBBON_BAR_COMMAND.PASTE:
                    PasteCommand();
                    break;
                case RIBBON_BAR_COMMAND.MOVE_TO_ROOT:
                    // Rows already at the top level are skipped; the root's Add empties each moved
                    // variable's family and tracks it as changed.
                    foreach (var item in Selected().Where(i => i.Parent != Root).ToList())
                    {
                        ((IDropable)Root).Add(item);
                    }
                    break;
                case RIBBON_BAR_COMMAND.TOGGLE_EXPAND:
                    // Only rows that have sub items follow the ribbon's toggle.
                    foreach (var item in VariableItems().Where(i => i.HasSubItems))
                    {
                        item.IsExpanded = message.Toggle;
                    }
                    break;
                case RIBBON_BAR_COMMAND.TOGGLE_DETAILS:
                    IsDetailsVisible = message.Toggle;
                    break;
                case RIBBON_BAR_COMMAND.APPLY_WERTESATZ2:
                    // Stored for rows made later, and set on every existing row of both levels.
                    _wertesatz2Name = message.Value;
                    foreach (var item in VariableItems())
                    {
                        item.Wertesatz2Name = message.Value;
                    }
                    break;
                case RIBBON_BAR_COMMAND.SELECTED_GLOBAL_SPECS:
                    // The spec columns and the spec source marks depend on the chosen specs, so
                    // every row is told to refresh.
                    _designSpecService.GlobalSpec = message.Value;
                    RefreshSpecValues();
                    break;
                case RIBBON_BAR_COMMAND.SELECTED_DETAIL_SPECS:
                    _designSpecService.DetailSpec = message.Value;
                    RefreshSpecValues();
                    break;
                case RIBBON_BAR_COMMAND.SET_FROM_SPEC_USER:
                    foreach (var item in Selected())
                    {
                        // Fixes the shown value as the user's. With no order value, OrderWert
                        // gives the master value, so a master value of 10 becomes an order value
                        // of 10 with source eUser. A null master value instead hands the variable
                        // back to the specs.
                        item.SetOrderValue(item.OrderWert);
                    }
                    break;
                case RIBBON_BAR_COMMAND.SET_TO_DEFAULT:
                    foreach (var item in Selected())
                    {
                        // Null hands the value back to the specs: the source becomes the detail
                        // spec when it holds the variable, else the global spec, else the default.
                        item.SetOrderValue(null);
                    }
                    break;
                case RIBBON_BAR_COMMAND.RESOLVE_SPEC_CONFLICTS:
                    // The conflict service works on the Tree it captured; the rows then refresh
                    // their spec columns.
                    DesignSpecConflictService.ResolveSpecConflicts();
                    RefreshSpecValues();
                    break;
            }
        }

        /// <summary>
        /// Writes the changed variables (master data) and value sets.
        /// </summary>
        public void Save()
        {
            // Master data is written before the value set entries; both trackers are empty
            // afterwards.
            _variableModelService.Save();
            _wertesatzModelService.Save();
            foreach (var item in VariableItems().Where(i => i.FolderitemState == FOLDERITEM_STATE.NEW))
            {
                // Rows made by NewVariable are marked as stored once Save has written them.
                item.FolderitemState = FOLDERITEM_STATE.FOLDERED;
            }
        }

        /// <summary>
        /// A new variable (or family) in the selected family, else at the top level.
        /// </summary>
        private void NewVariable(Imos.EType type)
        {
            // Only the first selected row decides where the new row goes.
            var selected = Selected().FirstOrDefault();
            // A selected family is the target, a selected variable gives its parent, and no
            // selection gives the root.
            var family = selected != null && selected.IsContainer ? (IFolderItem)selected : selected?.Parent ?? Root;
            if (type == Imos.EType.FAMILY)
            {
                // A new family always goes to the top level, whatever is selected.
                family = Root;
            }

            var imos = new Imos(SqlConnect);
            // Starts from an empty record before the name, type and family are set.
            imos.ReadEmptyFields();
            // A translated default name, which NewName numbers when a row of that name exists.
            imos.Name = NewName(type == Imos.EType.FAMILY ? MsgFile.Translate(26063, "Neue Familie") : MsgFile.Translate(19230, "Neue Variable"));
            imos.Typ = (int)type;
            // The record names its family row; at the top level the family is empty.
            imos.Family = family is VariableDialogImosFolderItem familyItem ? familyItem.Imos.Name : string.Empty;

            var item = CreateFolderItem(imos, family);
            item.FolderitemState = FOLDERITEM_STATE.NEW;
            if (type == Imos.EType.FAMILY)
            {
                item.SubItems = new ObservableCollection<IFolderItem>();
            }
            // The row enters the tree now but reaches the database only on Save, through the
            // insert tracked below.
            family.SubItems.Add(item);
            family.IsExpanded = true;
            _variableModelService.Track(imos, EVariableTrackState.Insert);
            // Called only when the tree view has set BringItemIntoView.
            Tree.BringItemIntoView?.Invoke(item);
        }

        /// <summary>
        /// The name, numbered when a variable of that name exists.
        /// </summary>
        private string NewName(string name)
        {
            // Only the names of the rows on the tree's two levels are compared.
            var names = new HashSet<string>(VariableItems().Select(i => i.Imos.Name));
            var newName = name;
            // For example, with "Neue Variable" and "Neue Variable 1" present, the loop tries 1
            // and then 2 and returns "Neue Variable 2".
            for (int i = 1; names.Contains(newName); i++)
            {
                newName = name + " " + i;
            }
            return newName;
        }

        private IEnumerable<VariableDialogImosFolderItem> Selected()
        {
            // A null selection reads as empty, and rows of other types are skipped.
            return (SelectedItems ?? new Collection<IFolderItem>()).OfType<VariableDialogImosFolderItem>();
        }

        #endregion

        #region ITreeKeyBindings

        /// <summary>
        /// Deletes the selected variables; a family takes its variables with it.
        /// </summary>
        public void DeleteCommand()
        {
            // Each selected row is tracked as deleted together with its direct sub items. A row
            // that was never saved is simply forgotten, because Track drops an insert that is
            // deleted.
            foreach (var item in Selected().ToList())
            {
                foreach (var sub in (item.SubItems ?? new ObservableCollection<IFolderItem>()).OfType<VariableDialogImosFolderItem>())
                {
                    _variableModelService.Track(sub.Imos, EVariableTrackState.Delete);
                }
                _variableModelService.Track(item.Imos, EVariableTrackState.Delete);
                // The row leaves the tree at once; its records are deleted from the database only
                // on Save.
                item.Parent?.SubItems?.Remove(item);
            }
            // Clearing the selection also broadcasts an empty selection through the SelectedItems
            // setter.
            SelectedItems = null;
        }

        public void CutPasteEscCommand()
        {
            // Escape drops what was cut; the rows stay where they are.
            _cutItems = null;
        }

        public void CutCommand()
        {
            // Cutting only notes the rows; nothing moves until PasteCommand.
            _cutItems = Selected().Cast<IFolderItem>().ToList();
        }

        /// <summary>
        /// Moves the cut variables into the selected family (or the family of the selected
        /// variable, or the top level).
        /// </summary>
        public bool PasteCommand()
        {
            if (_cutItems == null || _cutItems.Count == 0)
            {
                return false;
            }

            var selected = Selected().FirstOrDefault();
            // With no selection the rows go to the top level; a selected family takes them; a
            // selected variable passes them to its parent, or to the root when it has none.
            IDropable target = selected == null ? (IDropable)Root : selected.IsContainer ? selected : (IDropable)selected.Parent ?? (IDropable)Root;
            // All cut rows are checked together, so one row that may not go there stops the whole
            // paste.
            if (!target.IsDroppable(_cutItems))
            {
                return false;
            }

            foreach (var item in _cutItems)
            {
                // The target's Add sets each variable's family to the target family's name, or to
                // empty at the root, and tracks the change.
                target.Add(item);
            }
            // Cleared after a paste, so a second paste returns false until rows are cut again.
            _cutItems = null;
            return true;
        }

        public void ExpandRecursiveCommand()
        {
            SetExpanded(true, true);
        }

        public void CollapseRecursiveCommand()
        {
            SetExpanded(false, true);
        }

        public void ExpandCommand()
        {
            SetExpanded(true, false);
        }

        public void CollapseCommand()
        {
            SetExpanded(false, false);
        }

        private void SetExpanded(bool isExpanded, bool recursive)
        {
            foreach (var item in Selected())
            {
                item.IsExpanded = isExpanded;
                if (recursive)
                {
                    // Goes one level down only, to the direct sub items of the selected rows.
                    foreach (var sub in (item.SubItems ?? new ObservableCollection<IFolderItem>()))
                    {
                        sub.IsExpanded = isExpanded;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The entries of the grid's context menu for a column; none here.
        /// </summary>
        public virtual IEnumerable<object> GetMenuItems(string uniqueName)
        {
            // Returns a new empty list on each call; the method is virtual so a derived grid can
            // supply entries.
            return new List<object>();
        }
    }
}
