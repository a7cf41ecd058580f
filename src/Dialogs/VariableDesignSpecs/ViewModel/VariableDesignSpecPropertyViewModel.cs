/*
 * Edits a named design spec in a variable grid. DesignSpecPrinciplePropertyViewModel builds one
 * VariableDialogModel with the spec name, a DesignSpecService, a VariableDialogModelService and
 * the inner grid view model, all sharing that model, and exposes the grid as SnapIn. Save, save-as
 * and load go through the spec service; GetHash and the nesting checks read its changed-or-saved
 * values. Nesting is checked by CheckVariableList first, with a C# resolver as fallback. The grid
 * view model adds a remove-value menu, an enabled/read-only switch and a sticky folder that lists
 * spec entries whose variables do not exist.
 */
namespace ElementManagerControl.Dialogs.VariableDesignSpecs.ViewModel
{
    using ElementManagerControl.Dialogs.Variable.Messages;
    using ElementManagerControl.Dialogs.Variable.Services;
    using ElementManagerControl.Dialogs.Variable.ViewModel;
    using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
    using ElementManagerControl.HelperClassen.FieldGenerators;
    using ElementManagerControl.HelperClassen.FieldGenerators.Handler;
    using imos.Base;
    using imos.MVVMHelper;
    using imos.Data;
    using imos.Data.Model.Variables;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Input;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using Imos = imos.Data.Model.Variables.Imos;

    public class DesignSpecPrinciplePropertyViewModel : WPFFramework.ViewModel.BasePropertyViewModel
    {
        private string _name;
        private ElementManagerControl.Dialogs.Variable.Services.DesignSpecService _designSpecService;
        private ElementManagerControl.Services.DesignSpecHashService _designSpecHashService;
        private ElementManagerControl.Dialogs.Variable.Services.VariableDialogModelService _service;
        private ElementManagerControl.Dialogs.Variable.Model.VariableDialogModel _model;

        private VariableDesignSpecPropertyViewModel _variableDesignSpecPropertyVM;

        private ViewModelBase _snapIn;
        public DesignSpecPrinciplePropertyViewModel(string name)
        {
            // The name must be stored before Init, which copies it into the model's Spec.
            this._name = name;
            this._designSpecHashService = new ElementManagerControl.Services.DesignSpecHashService();
            this.Init();
        }

        private void Init()
        {
            {
                this._model = new ElementManagerControl.Dialogs.Variable.Model.VariableDialogModel();
                this._model.Spec = this._name;
                var dataService = new imos.Data.Services.Data.DesignSpecPrincipleData();
                // The model is created first because the spec service is built on its OrderSpecs.
                this._designSpecService = new ElementManagerControl.Dialogs.Variable.Services.DesignSpecService(dataService, this._model.OrderSpecs);

                // The dialog service, the spec service and the grid view model all receive the
                // same model and spec service, so they share one spec and one set of pending
                // changes.
                this._service = new ElementManagerControl.Dialogs.Variable.Services.VariableDialogModelService(this._model, this._designSpecService);
                var wertesatzInitService = new ElementManagerControl.Dialogs.Variable.Services.WertesatzModelService();
                var varInitService = new ElementManagerControl.Dialogs.Variable.Services.VariableModelService();
                this._variableDesignSpecPropertyVM = new VariableDesignSpecPropertyViewModel(varInitService, this._service, wertesatzInitService, this._designSpecService, this._model, new EmVarHandler(), new EmFavoriteHandler());
                // Builds the missing-variables folder only after the grid view model is fully
                // constructed.
                this._variableDesignSpecPropertyVM.InitMissingNodes();
                this.SnapIn = _variableDesignSpecPropertyVM;
            }
        }

        /// <summary>
        /// Property SnapIn
        /// </summary>
        /// <value>Get / Set SnapIn</value>
        public ViewModelBase SnapIn
        {
            get => this._snapIn;

            set => this.SetProperty(ref this._snapIn, value, () => this.SnapIn);
        }

        public void SaveData()
        {
            this._designSpecService.SaveChanges();
            DataChanged = false;
        }

        public void SaveAs(string newName)
        {
            // The old name is passed before _name and the model's Spec move to the new name, so
            // later hashing and validation read from the new spec.
            this._designSpecService.SaveAs(this._name, newName); 
            this._name = newName;
            this._service.Model.Spec = newName;
            DataChanged = false;
        }

        public void Load(string newName)
        {
            // Pending changes are discarded before switching to the other spec. Its values are
            // then refreshed and the missing-variables folder rebuilt, since which variables are
            // missing depends on the spec.
            this._designSpecService.Reset();
            this._name = newName;
            this._service.Model.Spec = newName;
            this._variableDesignSpecPropertyVM.RefreshSpecValues();
            this._variableDesignSpecPropertyVM.InitMissingNodes();
        }

        protected override bool GetDataChanged()
        {
            // Pending changes are counted for the spec name currently held by the model.
            return this._designSpecService.HasChanges(this._service.Model.Spec);
        }


        protected override void SetEnabled(bool value)
        {
            this._isEnabled = value;
            // Forwards the state to the grid view model, whose Enabled setter also raises
            // IsReadOnly.
            if (this._variableDesignSpecPropertyVM != null)
                this._variableDesignSpecPropertyVM.Enabled = value;
        }

        
        public string GetHash()
        {
            // Hashes the values the spec would have now, pending changes included.
            var variables = this._designSpecService.GetChangedOrSavedValues(this._name);
            return this._designSpecHashService.GetHash(variables);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            if (this._variableDesignSpecPropertyVM != null)
            {
                this._variableDesignSpecPropertyVM.Dispose();
            }
        }

        public bool ValidateVariableNesting()
        {
            // Removed entries (null values) are left out, and keys get a "$" prefix; a spec entry
            // A with value 5 becomes "$A" → 5.
            var variables = this._designSpecService
                .GetChangedOrSavedValues(this._name)
                .Where(p => p.Value != null)
                .ToDictionary(p => $"${p.Key}", p => p.Value);

            var checkVariableListResult = this._imosInterface.CheckVariableList(variables);

            var result = true;
            // A null result or any text in Bad hands the decision to the C# check, whose result is
            // then returned.
            if (checkVariableListResult == null || !string.IsNullOrEmpty(checkVariableListResult.Bad))
            {
                imosLogging.LogFmt(CoderE.WARN_UNEXPECTED, SeverityE.Info, "DesignSpecPrinciplePropertyViewModel.ValidateVariableNesting(): CheckVariableListJSON() says bad json. Use CSharp validation as fallback.", this._name);
                // call the csharp version.
                result = this.ValidateVariableNestingCSharp();
            }
            else if (checkVariableListResult.Cycle != null && checkVariableListResult.Cycle.Count > 0)
            {
                imosLogging.LogFmt(CoderE.WARN_UNEXPECTED, SeverityE.Warning, "DesignSpecPrinciplePropertyViewModel.ValidateVariableNesting(): Cycle", this._name);
                var caption = base.Translate(5742, "Speichern");
                // With a cycle of $A, $B, $A the message names $A and shows the path "$A->$B->$A";
                // saving is then refused.
                var message = base.Translate(30246, "Rekursionsüberlauf bei Wertbestimmung der Variable ###VARIABLE###. Bitte prüfen.\n\nRekursiver Pfad:\n###PATH###")
                    .Replace("###VARIABLE###", checkVariableListResult.Cycle[0])
                    .Replace("###PATH###", String.Join("->", checkVariableListResult.Cycle));
                new WPFFramework.HelperClassen.MessageBoxHelper(caption, message, System.Windows.MessageBoxImage.Warning).ShowOKBox();
                result = false;
            }
            else if (checkVariableListResult.Missing != null && checkVariableListResult.Missing.Count > 0)
            {
                // Missing names arrive with "$" and are looked up without it. Each variable found
                // is copied into the spec with its current value and type; unknown names are
                // skipped and the result stays true.
                var imosData = new imos.Data.Services.Data.ImosData();
                foreach (var missed in checkVariableListResult.Missing)
                {
                    var id = missed.TrimStart('$');
                    var varr = imosData.Get(id);
                    if (varr != null)
                    {
                        this._designSpecService.SetChangeValue(this._name, varr.Name, varr.Wert, varr.Typ);
                    }
                }
            }

            return result;
        }

        public bool ValidateVariableNestingCSharp()
        {
            var variables = this._designSpecService
                .GetChangedOrSavedValues(this._name)
                .Where(p => p.Value != null)
                .ToDictionary(p => p.Key, p => p.Value);
            // Resolves against the spec's values layered over the global variable data, following
            // references at most 100 levels deep.
            var service = new WPFFramework.Services.VariableResolver.VariableResolverService(new WPFFramework.Services.VariableResolver.VariableResolverValueService(new imos.Data.Services.Data.ImosData(), variables));
            var result = service.GetNestingInfo(variables, 100);
            var ok = true;
            if (result.Status == WPFFramework.Services.VariableResolver.VariableInfo.EStatus.Ok)
            {
                // Variables the resolver had to fetch outside the spec are written into it as
                // changes, then the grid is refreshed so they show up.
                if (result.Fetched.Count > 0)
                {
                    imosLogging.LogFmt(CoderE.WARN_UNEXPECTED, SeverityE.Warning, "DesignSpecPrinciplePropertyViewModel.ValidateVariableNesting(): Atomatically add missing variables to spec {0}", this._name);
                    var imosData = new imos.Data.Services.Data.ImosData();
                    foreach (var fetch in result.Fetched)
                    {
                        var varr = imosData.Get(fetch.Key);
                        if (varr != null)
                        {
                            this._designSpecService.SetChangeValue(this._name, fetch.Key, fetch.Value, varr.Typ);
                        }
                    }

                    // Refresh
                    this._variableDesignSpecPropertyVM.RefreshSpecValues();
                }
                ok = true;
            }
            else
            {
                if (result.Status == WPFFramework.Services.VariableResolver.VariableInfo.EStatus.DeepNesting)
                {
                    imosLogging.LogFmt(CoderE.WARN_UNEXPECTED, SeverityE.Warning, "DesignSpecPrinciplePropertyViewModel.ValidateVariableNesting(): DeepNesting", this._name);
                    var caption = base.Translate(5742, "Speichern");
                    // The path is the resolver stack reversed, each name prefixed with "$";
                    // Math.Min(100, 10) is 10, so at most the first 10 entries appear, followed by
                    // "...".
                    var message = base.Translate(30245, "Die Variablen sind zu tief verschachtelt. Prüfe die Variable ###VARIABLE###.\n\nPfad:\n###PATH### ...")
                        .Replace("###VARIABLE###", "$" + result.Name)
                        .Replace("###PATH###", String.Join("->", result.Stack.ToArray().Select((i) => "$" + i).Reverse().Take(Math.Min(100, 10))));
                    new WPFFramework.HelperClassen.MessageBoxHelper(caption, message, System.Windows.MessageBoxImage.Warning).ShowOKBox();
                }
                else if (result.Status == WPFFramework.Services.VariableResolver.VariableInfo.EStatus.Recursion)
                {
                    imosLogging.LogFmt(CoderE.WARN_UNEXPECTED, SeverityE.Warning, "DesignSpecPrinciplePropertyViewModel.ValidateVariableNesting(): Recursion", this._name);
                    var caption = base.Translate(5742, "Speichern");
                    // Unlike deep nesting, the recursion message shows the whole reversed stack.
                    var message = base.Translate(30246, "Rekursionsüberlauf bei Wertbestimmung der Variable ###VARIABLE###. Bitte prüfen.\n\nRekursiver Pfad:\n###PATH###")
                        .Replace("###VARIABLE###", "$" + result.Name)
                        .Replace("###PATH###", String.Join("->", result.Stack.ToArray().Select((i) => "$" + i).Reverse()));
                    new WPFFramework.HelperClassen.MessageBoxHelper(caption, message, System.Windows.MessageBoxImage.Warning).ShowOKBox();
                }
                // Every status other than Ok returns false, including ones that show no message.
                ok = false;
            }

            return ok;
        }
    }

    public class VariableDesignSpecPropertyViewModel : ElementManagerControl.Dialogs.Variable.ViewModel.VariablePropertyViewModel
    {
        protected bool _isEnabled = true;

        public VariableDesignSpecPropertyViewModel(
            ElementManagerControl.Dialogs.Variable.Services.VariableModelService variableModelService,
            ElementManagerControl.Dialogs.Variable.Services.VariableDialogModelService variableDialogModelService,
            ElementManagerControl.Dialogs.Variable.Services.WertesatzModelService wertesatzModelService, 
            ElementManagerControl.Dialogs.Variable.Services.DesignSpecService designSpecService,
            ElementManagerControl.Dialogs.Variable.Model.VariableDialogModel variableDialogModel,
            BaseVarHandler varHandler,
            IFavoriteHandler favoriteHandler)
            : base(variableModelService, variableDialogModelService, wertesatzModelService, designSpecService, variableDialogModel, varHandler, favoriteHandler)
        {
        }

        /// <summary>
        /// Gets the menu items.
        /// </summary>
        /// <param name="uniqueName">Name of the unique.</param>
        /// <returns></returns>
        public override IEnumerable<object> GetMenuItems(string uniqueName)
        {
            // Only one entry is offered, whatever uniqueName is passed.
            List<object> menuItems = new List<object>();

            menuItems.Add(new MenuItem() { Header = MsgFile.Translate(30128, "Wert entfernen"), Command = new RelayCommand(this.RemoveSpecValueCommandMethod), IsEnabled = true });

            return menuItems;
        }

        private void RemoveSpecValueCommandMethod(object param)
        {
            var selectedItems = this.SelectedItems;
            if (selectedItems == null)
            {
                return;
            }

            // Only variable items are cleared; other folder items in the selection are skipped.
            // Each value is set to null in the spec under the model's current spec name, then its
            // row is refreshed.
            foreach (var item in selectedItems)
            {
                if (item is VariableDialogImosFolderItem variableItem)
                {
                    this._designSpecService.SetChangeValue(this._variableDialogModelService.Model.Spec, variableItem.Imos.Name, null, variableItem.Imos.Typ);
                    variableItem.RefreshSpecValue();
                }
            }
        }

        /// <summary>
        /// Called when [deinitialize].
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        public void SetEnabled(bool value)
        {
        }

        /// <summary>
        /// The setter raises both Enabled and IsReadOnly, so bindings on either one update
        /// together.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                this.SetEnabled(value);
                _isEnabled = value;
                this.OnPropertyChanged(() => this.Enabled);
                this.OnPropertyChanged(() => this.IsReadOnly);
            }
        }

        public bool IsReadOnly => !this.Enabled;

        public void InitMissingNodes()
        {
            // The translated folder name is the key used both to find the old folder and to name
            // the new one.
            string folderNameForMissingNodes = MsgFile.Translate(30239, "**Nicht existierende Variablen**");

            // Remove existing node
            var itemForMissingNodes = this.Tree.FindFirstElement((IFolderItem i) => i.FolderitemState == FOLDERITEM_STATE.Missing && i.Data is Imos data && data.Name == folderNameForMissingNodes);
            if (itemForMissingNodes != null)
            {
                this.Tree.FolderData.Remove(itemForMissingNodes);
            }

            // Add new node
            var missingDesignSpec = this._designSpecService.GetSpecsWithMissingVariables(this._variableDialogModelService.Model.Spec);
            // The folder is created only if at least one spec entry refers to a variable that does
            // not exist.
            if (missingDesignSpec.Count() > 0)
            {
                var zz = new Imos(this.SqlConnect);
                zz.ReadEmptyFields();
                zz.Name = folderNameForMissingNodes;
                zz.Family = "";
                zz.Typ = 30;
                itemForMissingNodes = this.CreateFolderItem(zz, this.Root);
                itemForMissingNodes.FolderitemState = FOLDERITEM_STATE.Missing;
                // Marked sticky in addition to its Missing state.
                itemForMissingNodes.IsSticky = true;

                var childItems = new List<IFolderItem>();
                foreach (var designSpecItem in missingDesignSpec)
                {
                    var ss = new Imos(this.SqlConnect);
                    ss.ReadEmptyFields();
                    ss.Name = designSpecItem.VarName;
                    // Each child takes the folder's name as its family, linking it to the folder
                    // node.
                    ss.Family = zz.Name;
                    ss.Typ = designSpecItem.Typ;

                    var childItem = this.CreateFolderItem(ss, itemForMissingNodes);
                    childItem.FolderitemState = FOLDERITEM_STATE.Missing;
                    childItems.Add(childItem);
                }

                // Children are set in one collection before the folder is added to the tree.
                itemForMissingNodes.SubItems = new System.Collections.ObjectModel.ObservableCollection<IFolderItem>(childItems);
                this.Tree.FolderData.Add(itemForMissingNodes);
            }
        }
    }
}
