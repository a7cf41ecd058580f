/*
 * Builds a combo box row with an extra check flag from a dynamic attribute record. The record's
 * ListItems become the choices, and each one is also registered in an XML combobox property held
 * in Tag and marked visible. Selecting an item writes its Key into the record and the XML
 * property, and raises OnValueChange only if the key changed. Refresh re-filters the items by the
 * XML visibility list, restores the XML value as the selection, applies visibility and lock state,
 * and picks an image from the selected item and then from Image1.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using HelperClassen.XML_Article;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class XMLDynamicCheckComboboxPropertyViewModel : CheckComboBoxPropertyViewModel, IXMlDynamicFieldRefresh
    {
        private CAMAttributeDynamicData _dynamicField;
        #region properties

        /// <summary>
        /// Picture loaded from the record's PictureName, kept so Refresh can fall back to it when a
        /// selected item's own image cannot be loaded.
        /// </summary>
        private ImageSource _comboBoxImage;

        private XMLArticleComboboxProperty _xmlProperty;

        public event EventHandler OnValueChange;

        public XMLArticleComboboxProperty XmlProperty
        {
            get { return _xmlProperty; }
            set { _xmlProperty = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns null for an empty name or when loading throws, so callers test for null instead
        /// of catching.
        /// </summary>
        private ImageSource GetImage(string imageName)
        {
            ImageSource result = null;

            if (!string.IsNullOrEmpty(imageName))
            {
                string url = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", imageName);
                try
                {
                    result = ResourceHelper.GetImageSourceFromConstantResource(url);
                }
                catch { }
            }
            return result;
        }

        public XMLDynamicCheckComboboxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            _dynamicField = dynamicField;
            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            _comboBoxImage = GetImage(_dynamicField.PictureName);
            if (_comboBoxImage!=null)
                Image = _comboBoxImage;

            _xmlProperty = new XMLArticleComboboxProperty();
            _xmlProperty.Value = dynamicField.Value;
            _xmlProperty.Name = dynamicField.Attribute;
            _xmlProperty.ToolTip = Translate(dynamicField.ToolTip, "");
            foreach (var item in dynamicField.ListItems)
            {
                // Every list item starts out visible ("TRUE"), and the remaining string arguments
                // are left empty.
                _xmlProperty.AddString(item.Key, item.Name, string.Empty, string.Empty, string.Empty, "TRUE");
            }
            // The full, unfiltered list is bound until ItemsFiltern replaces it during Refresh.
            Items = dynamicField.ListItems;
            Tag = _xmlProperty;
            ImosData = _dynamicField;
            // The getter hands back the record's raw Value string, not a DataListElement.
            GetSelectFunc = imosData => (GetDynamicComboBoxValue((ICAMAttributeDynamicData)imosData));

            SetSelectFunc = (imosData, newValue) => SetDynamicComboBoxValue((ICAMAttributeDynamicData)imosData, newValue);
            SetUniqueIdString(this.GetType().GUID, new object[] { dynamicField.Attribute });
        }

        /// <summary>
        /// Linear search of the record's list items, comparing keys case-insensitively under the
        /// current culture. The first match wins, and null means no item has that key.
        /// </summary>
        public DataListElement FindElement(string key)
        {
            DataListElement result = null;

            foreach (var item in _dynamicField.ListItems)
            {
                if (string.Compare(item.Key, key, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    result = item;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds Items from the parallel lists VisibleList and ComboList: entry i is kept when
        /// VisibleList[i] equals "TRUE" in any case and ComboList[i] matches an existing key.
        /// Example: VisibleList {"TRUE","false","true"} with ComboList {"A","B","C"} yields A then
        /// C. Keys with no matching item are dropped, and ComboList must be at least as long as
        /// VisibleList.
        /// </summary>
        private void ItemsFiltern()
        {
            ObservableCollection<DataListElement> tmpItems = new ObservableCollection<DataListElement>();
            DataListElement tmpItem=null;
            if (_xmlProperty != null)
            {
                for (int i = 0; i < _xmlProperty.VisibleList.Count; i++)
                {
                    if (string.Compare(_xmlProperty.VisibleList[i], "TRUE", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        tmpItem = FindElement(_xmlProperty.ComboList[i]);
                        if (tmpItem != null)
                            tmpItems.Add(tmpItem);
                    }
                    
                }
                Items = tmpItems;
                OnPropertyChanged(() => Items);
            }
        }
        #endregion

        #region IXMlDynamicFieldRefresh
        public CAMAttributeDynamicData GetDynamicField()
        {
            return _dynamicField;
        }

        private object GetDynamicComboBoxValue(ICAMAttributeDynamicData dynamicField)
        {
            return dynamicField.Value;
        }

        private void SetDynamicComboBoxValue(ICAMAttributeDynamicData dynamicField, DataListElement newValue)
        {
            // A null selection is ignored and leaves the stored value as it was.
            if (newValue != null)
            {
                dynamicField.Value = newValue.Key;
                // The comparison is culture-sensitive and case-sensitive, so a key that differs
                // only in case still counts as a change.
                if (string.Compare(_xmlProperty.Value, dynamicField.Value) != 0)
                {
                    _xmlProperty.Value = dynamicField.Value;

                    if (OnValueChange != null)
                        OnValueChange(this, EventArgs.Empty);
                }
            }
        }


        public void Refresh()
        {
            ItemsFiltern();

            // Re-selection happens only when an item is already selected and its key differs from
            // the XML value; with no selection, SelectItem is not called.
            if (SelectedItem != null && string.Compare(SelectedItem.Key, _xmlProperty.Value) != 0)
            {
                SelectItem(_xmlProperty.Value);
            }
            if (IsVisible != _xmlProperty.Visible)
                IsVisible = _xmlProperty.Visible;

            if (Enabled != !_xmlProperty.Locked)
                Enabled = !_xmlProperty.Locked;

            if (SelectedItem != null)
            {
                // When the selected item's Data is a non-empty string, it names that item's image;
                // if that image fails to load, the row falls back to the PictureName image.
                string tmpName = SelectedItem.Data as string;
                if (!string.IsNullOrEmpty(tmpName))
                {
                    ImageSource tmpImag = GetImage(tmpName);
                    if (tmpImag != null)
                        Image = tmpImag;
                    else
                        Image = _comboBoxImage;
                }
            }
            // A loadable Image1 overrides any image chosen above.
            if (!string.IsNullOrEmpty(_xmlProperty.Image1))
            {
                string pictureName = Path.GetFileNameWithoutExtension(_xmlProperty.Image1);
                if (!string.IsNullOrEmpty(pictureName))
                {
                    String url = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", pictureName);
                    try
                    {
                        Image = ResourceHelper.GetImageSourceFromConstantResource(url);
                        // The Image notification is queued on the UI dispatcher with BeginInvoke,
                        // so it is raised later on that thread rather than inline.
                        UIDispatcher.Dispatcher.BeginInvoke(new Action(() => OnPropertyChanged(() => Image)), new object[] { });
                    }
                    catch { }
                }

            }
        }
        #endregion
    }


}
