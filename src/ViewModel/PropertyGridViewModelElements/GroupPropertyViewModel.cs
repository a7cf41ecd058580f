using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Expandable group row of the property grid: a label with icon and image, the child rows in
    /// Properties and the header buttons chosen by ExpanderButtons. Enabled state, the changed
    /// flag and copy-paste reach every child.
    /// </summary>
    public class GroupPropertyViewModel : BasePropertyViewModel, ICopyPasteFunctionality
    {
        private ObservableCollection<BasePropertyViewModel> _properties = new ObservableCollection<BasePropertyViewModel>();
        // Kept as object, so that pages holding groups load without PresentationCore.
        private object _icon;
        private bool _isExpanded = true;
        private EXPANDER_BUTTON_FLAGS _expanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
        private RelayCommand _newButtonClickCommand;
        private RelayCommand _upButtonClickCommand;
        private RelayCommand _downButtonClickCommand;
        private RelayCommand _deleteButtonClickCommand;
        private RelayCommand _filterButtonClickCommand;
        private RelayCommand _tableExpandClickCommand;

        public event EventHandler OnNewButtonClick;
        public event EventHandler OnUpButtonClick;
        public event EventHandler OnDownButtonClick;
        public event EventHandler OnDeleteButtonClick;
        public event EventHandler OnFilterButtonClick;

        public ObservableCollection<BasePropertyViewModel> Properties
        {
            get { return _properties; }
            set { SetProperty(ref _properties, value, () => Properties); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)_icon; }
            set { SetProperty(ref _icon, value, () => Icon); }
        }

        /// <summary>
        /// Groups start expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value, () => IsExpanded); }
        }

        /// <summary>
        /// The buttons shown in the header, e.g. NEW | DELETE.
        /// </summary>
        public EXPANDER_BUTTON_FLAGS ExpanderButtons
        {
            get { return _expanderButtons; }
            set { SetProperty(ref _expanderButtons, value, () => ExpanderButtons); }
        }

        public RelayCommand NewButtonClickCommand
        {
            get { return _newButtonClickCommand ?? (_newButtonClickCommand = CreateCommand(param => OnNewButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand UpButtonClickCommand
        {
            get { return _upButtonClickCommand ?? (_upButtonClickCommand = CreateCommand(param => OnUpButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand DownButtonClickCommand
        {
            get { return _downButtonClickCommand ?? (_downButtonClickCommand = CreateCommand(param => OnDownButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand DeleteButtonClickCommand
        {
            get { return _deleteButtonClickCommand ?? (_deleteButtonClickCommand = CreateCommand(param => OnDeleteButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand FilterButtonClickCommand
        {
            get { return _filterButtonClickCommand ?? (_filterButtonClickCommand = CreateCommand(param => OnFilterButtonClick?.Invoke(this, EventArgs.Empty))); }
        }

        /// <summary>
        /// The header's button that expands the group and all rows of its table.
        /// </summary>
        public RelayCommand TableExpandClickCommand
        {
            get { return _tableExpandClickCommand ?? (_tableExpandClickCommand = CreateCommand(TableExpandClickCommandMethod)); }
        }

        public bool IsCopyValueEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// The header's context menu offers copy and paste of the group, so it is hidden when
        /// copying is not enabled.
        /// </summary>
        public bool IsContextMenuNotVisible
        {
            get { return !IsCopyValueEnabled || !IsContextMenuVisible; }
        }

        /// <summary>
        /// A group whose header offers no copy and paste hides the context menu.
        /// </summary>
        public virtual bool IsContextMenuVisible
        {
            get { return true; }
        }

        private RelayCommand CreateCommand(Action<object> execute)
        {
            var command = new RelayCommand(execute);
            Commands.Add(command);
            return command;
        }

        protected virtual void TableExpandClickCommandMethod(object prop)
        {
            IsExpanded = true;
        }

        /// <summary>
        /// True when the group shows a table whose rows can be expanded; a plain group has none.
        /// </summary>
        public virtual bool ExistsRowItems()
        {
            return false;
        }

        /// <summary>
        /// Rows that DestroyProperties removes but does not dispose, so that they can be shown again.
        /// </summary>
        public List<BasePropertyViewModel> IgnoreDestroyProperties { get; } = new List<BasePropertyViewModel>();

        private bool _isExpanderVisible = true;
        /// <summary>
        /// False shows the rows without the expander around them.
        /// </summary>
        public bool IsExpanderVisible
        {
            get { return _isExpanderVisible; }
            set { SetProperty(ref _isExpanderVisible, value, () => IsExpanderVisible); }
        }

        /// <summary>
        /// Removes every child row; with recursive the rows are disposed as well, except those in
        /// IgnoreDestroyProperties; silent empties the group without notifying the view, for a
        /// caller that sets new rows at once.
        /// </summary>
        public void DestroyProperties(bool recursive = false, bool silent = false)
        {
            if (Properties == null)
                return;
            if (recursive)
            {
                foreach (var property in new List<BasePropertyViewModel>(Properties))
                {
                    if (!IgnoreDestroyProperties.Contains(property))
                        property.Dispose();
                }
            }
            if (silent)
                _properties = new ObservableCollection<BasePropertyViewModel>();
            else
                Properties.Clear();
        }

        /// <summary>
        /// Makes the view read the values of every child row again.
        /// </summary>
        public void RefreshGroupProperties()
        {
            foreach (var property in Properties)
            {
                property.RefreshValue();
            }
        }

        /// <summary>
        /// Enables or disables the group and every child.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            base.SetEnabled(value);
            if (Properties == null)
                return;
            foreach (var property in Properties)
            {
                property.Enabled = value;
            }
        }

        /// <summary>
        /// The values of the children, keyed by their unique ids.
        /// </summary>
        public virtual object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionary(Properties);
        }

        public virtual void SetCopyPasteValue(object value)
        {
            CopyPasteFunctionality.SetCopyPasteValues(value as Dictionary<string, object>, () => Properties);
        }

        /// <summary>
        /// True when the group itself or any child has changed data.
        /// </summary>
        protected override bool GetDataChanged()
        {
            if (base.GetDataChanged())
                return true;
            if (Properties != null)
            {
                foreach (var property in Properties)
                {
                    if (property.DataChanged)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the changed flag of the group and of every child, nested groups included.
        /// </summary>
        protected override void SetChange(bool changed)
        {
            base.SetChange(changed);
            if (Properties == null)
                return;
            foreach (var property in Properties)
            {
                var group = property as GroupPropertyViewModel;
                if (group != null)
                    group.SetChange(changed);
                else
                    property.IsChanged = changed;
            }
        }

        protected override void Deinitialize()
        {
            DestroyProperties(true);
            base.Deinitialize();
        }
    }
}
