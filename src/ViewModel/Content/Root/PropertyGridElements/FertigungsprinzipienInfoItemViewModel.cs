using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// One info of a manufacturing principle (an IDENTATTRVALUE row): an attribute name chosen from
    /// the names no other row uses, or typed in as a new name, and its value.
    /// </summary>
    public class FertigungsprinzipienInfoItemViewModel : GridRowItemViewModel,
                                                         IContextMenuHandler,
                                                         IGridViewAddNewRowViewModel,
                                                         IGridViewRemoveRowViewModel
    {
        private readonly IIdentAttrValue _attrValue;
        private ObservableCollection<DataListElement> _attributeList;
        private DataListElement _selectedAttribute;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;

        /// <summary>Raised with the name when the user typed in a new attribute name (it is then stored).</summary>
        public event Action<string> OnInsertAttribute;

        /// <summary>Raised with the name when the row takes another attribute.</summary>
        public event Action<string> OnSelectedAttribute;

        /// <summary>Raised with each name that the row no longer offers.</summary>
        public event Action<string> OnRemoveAttributeFromList;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;

        public FertigungsprinzipienInfoItemViewModel(IIdentAttrValue attrValue, ObservableCollection<IIdentAttrName> attributes, ISQLConnect sqlConnect)
        {
            _attrValue = attrValue;
            _sqlConnect = sqlConnect;
            _attributeList = new ObservableCollection<DataListElement>(attributes.Select(ToElement));
            _selectedAttribute = _attributeList.FirstOrDefault(a => a.Key == attrValue.Attribute)
                ?? new DataListElement { Key = attrValue.Attribute, Name = attrValue.Attribute };
        }

        /// <summary>The names the row offers (its attribute's combo box).</summary>
        public ObservableCollection<DataListElement> AttributeList
        {
            get { return _attributeList; }
        }

        /// <summary>The attribute name of the row.</summary>
        public DataListElement SelectedAttribute
        {
            get { return _selectedAttribute; }
            set
            {
                if (value == null || value.Key == _selectedAttribute.Key)
                    return;
                _selectedAttribute = value;
                _attrValue.Attribute = value.Key;
                DataChanged = true;
                OnPropertyChanged(() => SelectedAttribute);
                OnSelectedAttribute?.Invoke(value.Key);
            }
        }

        public string Value
        {
            get { return _attrValue.Value; }
            set
            {
                _attrValue.Value = value;
                DataChanged = true;
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>Offers these names (the row's own one stays).</summary>
        public void SetAttributeList(List<IIdentAttrName> attributes)
        {
            var keys = attributes.Select(a => a.Attribute).ToList();
            foreach (DataListElement dropped in _attributeList.Where(a => !keys.Contains(a.Key)).ToList())
            {
                _attributeList.Remove(dropped);
                OnRemoveAttributeFromList?.Invoke(dropped.Key);
            }
            foreach (IIdentAttrName added in attributes.Where(a => _attributeList.All(e => e.Key != a.Attribute)))
                _attributeList.Add(ToElement(added));
        }

        /// <summary>Stores the row under the principle; its stored rows were deleted before.</summary>
        public void SaveAll(string name)
        {
            _attrValue.Name = name;
            _attrValue.Insert();
            DataChanged = false;
        }

        /// <summary>Stores the row under another principle.</summary>
        public void SavaAs(string name)
        {
            SaveAll(name);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return _attrValue as ImosDataBase;
        }

        private static DataListElement ToElement(IIdentAttrName name)
        {
            return new DataListElement { Key = name.Attribute, Name = name.Attribute };
        }

        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                _contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender)
                    .Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender))
                    .ToList();
            }
            return _contextMenu;
        }

        public RelayCommand AddNewRowCommand
        {
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param => OnRemoveRow?.Invoke(this, EventArgs.Empty))); }
        }
    }
}
