// Stand-in for WPFFramework.ViewModel.BasePropertyViewModel: one row (field) of a property grid, bound to a record.
using System;
using System.Windows.Media;
using imos.Data;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace WPFFramework.ViewModel
{
    /// <summary>
    /// A field of a property grid: label, image, visibility, enabled state and the changed flag
    /// (IsChanged), with the record (ImosData) that its Get/Set functions read and write.
    /// </summary>
    public abstract class BasePropertyViewModel : ViewModelBaseTranslate
    {
        protected bool _isChanged;
        protected bool _isEnabled = true;
        private bool _isVisible = true;
        private string _label;
        private IimosData _imosData;
        // Kept as object, so that the field and the pages holding it load without PresentationCore.
        private object _image;
        private Func<IimosData, object> _imageFunc;
        private object _tag;
        // Kept as object, so that the field loads without PresentationFramework.
        private object _validationRule;
        private bool _contextMenuVisibility;
        private bool _editMenuItemCopyVisibility;
        private bool _editMenuItemCutVisibility;
        private bool _editMenuItemPasteVisibility;
        private bool _imosVariablenVisibility;
        private RelayCommand _variableMenuButtonClick;

        public string Label
        {
            get { return _label; }
            set
            {
                if (SetProperty(ref _label, value, () => Label))
                {
                    OnPropertyChanged(() => Name);
                    OnLabelChanged();
                }
            }
        }

        /// <summary>The caption of the field, as the field views show it: its label.</summary>
        public string Name
        {
            get { return Label; }
        }

        /// <summary>Called when the label changed.</summary>
        protected virtual void OnLabelChanged()
        {
        }

        /// <summary>The text that the field shows for its record, when FieldTextFunc is set.</summary>
        public string FieldText
        {
            get { return FieldTextFunc != null ? FieldTextFunc(ImosData) : null; }
        }

        public Func<IimosData, string> FieldTextFunc { get; set; }

        /// <summary>The record that the field's Get/Set functions read and write.</summary>
        public IimosData ImosData
        {
            get { return _imosData; }
            set { SetProperty(ref _imosData, value, () => ImosData); }
        }


        /// <summary>The default value of the field (see ValuePropertyViewModel); none for other fields.</summary>
        public virtual string Vorgabe
        {
            get { return null; }
            set { }
        }

        /// <summary>Whether the field shows its default instead of a value of its own; never for other fields.</summary>
        public virtual bool IsVorgabeActive
        {
            get { return false; }
            set { }
        }

        public object Tag
        {
            get { return _tag; }
            set { SetProperty(ref _tag, value, () => Tag); }
        }

        /// <summary>The key of the field's value in a copy-paste dictionary (see SetUniqueId).</summary>
        public string UniqueId { get; protected set; }

        /// <summary>The field id given to SetUniqueId, by which a page finds its field.</summary>
        public object UniqueFieldId { get; private set; }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetProperty(ref _isVisible, value, () => IsVisible); }
        }

        public virtual bool Enabled
        {
            get { return _isEnabled; }
            set { SetEnabled(value); }
        }

        /// <summary>True once the user changed the value; the grid shows such a field marked.</summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                if (_isChanged != value)
                {
                    _isChanged = value;
                    OnPropertyChanged(() => IsChanged);
                    OnPropertyChanged(() => BackgroundColor);
                    OnPropertyChanged(() => BackgroundColorBool);
                    OnIsChanged?.Invoke(this, ImosData);
                }
            }
        }

        /// <summary>Raised with the field and its record when IsChanged changes.</summary>
        public event Action<BasePropertyViewModel, IimosData> OnIsChanged;

        /// <summary>True while the background is marked (see BackgroundColor).</summary>
        public bool BackgroundColorBool
        {
            get { return IsChanged; }
        }

        public bool ContextMenuVisibility
        {
            get { return _contextMenuVisibility; }
            set { SetProperty(ref _contextMenuVisibility, value, () => ContextMenuVisibility); }
        }

        public bool EditMenuItemCopyVisibility
        {
            get { return _editMenuItemCopyVisibility; }
            set { SetProperty(ref _editMenuItemCopyVisibility, value, () => EditMenuItemCopyVisibility); }
        }

        public bool EditMenuItemCutVisibility
        {
            get { return _editMenuItemCutVisibility; }
            set { SetProperty(ref _editMenuItemCutVisibility, value, () => EditMenuItemCutVisibility); }
        }

        public bool EditMenuItemPasteVisibility
        {
            get { return _editMenuItemPasteVisibility; }
            set { SetProperty(ref _editMenuItemPasteVisibility, value, () => EditMenuItemPasteVisibility); }
        }

        /// <summary>Whether the field offers the menu of the host's variables.</summary>
        public bool ImosVariablenVisibility
        {
            get { return _imosVariablenVisibility; }
            set { SetProperty(ref _imosVariablenVisibility, value, () => ImosVariablenVisibility); }
        }

        /// <summary>Whether the variable menu can be used now; the fields with such a menu override it.</summary>
        public virtual bool IsVarMenuItemEnabled
        {
            get { return false; }
        }

        public RelayCommand VariableMenuButtonClick
        {
            get
            {
                if (_variableMenuButtonClick == null)
                {
                    _variableMenuButtonClick = new RelayCommand(VariableMenuButtonClickMethod);
                    Commands.Add(_variableMenuButtonClick);
                }
                return _variableMenuButtonClick;
            }
        }

        /// <summary>Offers the host's variables; the fields that have a variable menu override it.</summary>
        protected virtual void VariableMenuButtonClickMethod(object param)
        {
        }

        protected virtual void SetEnabled(bool value)
        {
            SetProperty(ref _isEnabled, value, () => Enabled);
        }

        /// <summary>UniqueId from the field id and the field's own record (see the overload with the record).</summary>
        public void SetUniqueId<T>(T fieldId, bool includeLabel = true)
        {
            SetUniqueId(fieldId, ImosData, includeLabel);
        }

        /// <summary>
        /// UniqueId from the field id, the type of the record and, with <paramref name="includeLabel"/>,
        /// the label, so that fields with one id but other labels keep their own values.
        /// </summary>
        public virtual void SetUniqueId<T>(T fieldId, IimosData imosData, bool includeLabel = true)
        {
            UniqueFieldId = fieldId;
            object dataType = imosData != null ? (object)imosData.GetType().GUID : string.Empty;
            UniqueId = includeLabel && Label != null
                ? CopyPasteFunctionality.FormatUniqueIdString(fieldId, dataType, Label)
                : CopyPasteFunctionality.FormatUniqueIdString(fieldId, dataType);
        }

        /// <summary>UniqueId from the given ids, joined as CopyPasteFunctionality.FormatUniqueIdString does.</summary>
        public void SetUniqueIdString(object id, params object[] optionalIds)
        {
            UniqueId = CopyPasteFunctionality.FormatUniqueIdString(id, optionalIds);
        }

        /// <summary>Makes the view read the value again.</summary>
        public virtual void RefreshValue()
        {
        }

        /// <summary>True when the field holds an invalid value (see GetIsError).</summary>
        public bool IsError
        {
            get { return GetIsError(); }
        }

        protected virtual bool GetIsError()
        {
            return false;
        }

        protected virtual void SetChange(bool changed)
        {
            IsChanged = changed;
        }

        protected override bool GetDataChanged()
        {
            return IsChanged || base.GetDataChanged();
        }

        public override string ToString()
        {
            return Label ?? base.ToString();
        }

        // The members with PresentationCore types come last: Mono, which runs the tests, reads the
        // members in order when it lays out a subclass and stops at the first type it cannot load.

        /// <summary>The image beside the label: from the function given to SetImage, else the one set here.</summary>
        public ImageSource Image
        {
            get { return (ImageSource)(_imageFunc != null ? _imageFunc(ImosData) : _image); }
            set
            {
                _imageFunc = null;
                _image = value;
                OnPropertyChanged(() => Image);
            }
        }

        /// <summary>The background of the field: marked while it is changed.</summary>
        public virtual Brush BackgroundColor
        {
            get { return IsChanged ? Brushes.LightYellow : Brushes.Transparent; }
        }

        /// <summary>The image is read through <paramref name="getImage"/> from <paramref name="imosData"/>.</summary>
        public void SetImage(IimosData imosData, Func<IimosData, ImageSource> getImage)
        {
            ImosData = imosData;
            _imageFunc = getImage == null ? (Func<IimosData, object>)null : data => getImage(data);
            OnPropertyChanged(() => Image);
        }

        /// <summary>The rule that checks the text of the field (see SimpleValidationRule); null for none.</summary>
        public System.Windows.Controls.ValidationRule ValidationRule
        {
            get { return (System.Windows.Controls.ValidationRule)_validationRule; }
            set { _validationRule = value; }
        }
    }
}
