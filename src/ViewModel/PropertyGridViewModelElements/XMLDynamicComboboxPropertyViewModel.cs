/*
 * Builds a plain combo box row from a dynamic attribute record. Its ListItems supply the choices
 * and are also registered, all visible, in an XML combobox property held in Tag. A selection
 * writes the item's Key into the record, then into the XML property, raising OnValueChange only
 * when the key differs. Refresh first filters the items through the XML visibility list, then
 * restores the XML value as the selection, updates visibility and the enabled state, and finally
 * chooses the image from the selected item or Image1.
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
    public class XMLDynamicComboboxPropertyViewModel : ComboBoxPropertyViewModel, IXMlDynamicFieldRefresh
    {
        private CAMAttributeDynamicData _dynamicField;
        #region properties

        /// <summary>
        /// Image from the record's PictureName, used as the fallback when a selected item's own
        /// image is missing from resources.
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
        /// Gives null for an empty name or when the resource lookup throws, so callers can fall
        /// back without handling exceptions.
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

        public XMLDynamicComboboxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            _dynamicField = dynamicField;
            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            _comboBoxImage = GetImage(_dynamicField.PictureName);
            if (_comboBoxImage != null)
                Image = _comboBoxImage;

            _xmlProperty = new XMLArticleComboboxProperty();
            _xmlProperty.Value = dynamicField.Value;
            _xmlProperty.Name = dynamicField.Attribute;
            _xmlProperty.ToolTip = Translate(dynamicField.ToolTip, "");
            foreach (var item in dynamicField.ListItems)
            {
                // Each entry is added as visible ("TRUE"), with the other string arguments left
                // empty.
                _xmlProperty.AddString(item.Key, item.Name, string.Empty, string.Empty, string.Empty, "TRUE");
            }
            // Until Refresh runs ItemsFiltern, the full list from the record is bound.
            Items = dynamicField.ListItems;
            Tag = _xmlProperty;
            ImosData = _dynamicField;
            // The getter hands back the record's Value string as the selection, not a list
            // element.
            GetSelectFunc = imosData => (GetDynamicComboBoxValue((ICAMAttributeDynamicData)imosData));
            SetSelectFunc = (imosData, newValue) => SetDynamicComboBoxValue((ICAMAttributeDynamicData)imosData, newValue);
            SetUniqueIdString(this.GetType().GUID, new object[] { dynamicField.Attribute });
        }

        /// <summary>
        /// Scans the record's list items in order and returns the first whose key matches ignoring
        /// case under the current culture, or null when none does.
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
        /// Pairs VisibleList[i] with ComboList[i] and keeps an item when the visibility text equals
        /// "TRUE" in any case and the key is found. For example, visibility {"true","FALSE"} with
        /// keys {"X","Y"} leaves only X. Unknown keys are skipped, and ComboList must have at least
        /// as many entries as VisibleList.
        /// </summary>
        private void ItemsFiltern()
        {
            ObservableCollection<DataListElement> tmpItems = new ObservableCollection<DataListElement>();
            DataListElement tmpItem = null;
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
            // A null selection leaves the record and the XML property untouched.
            if (newValue != null)
            {
                dynamicField.Value = newValue.Key;
                // Culture-sensitive, case-sensitive comparison, so "a" replacing "A" counts as a
                // change and fires OnValueChange.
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

            // SelectItem runs only when something is selected and its key differs from the XML
            // value, never when the selection is empty.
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
                // A non-empty string in the selected item's Data names that item's image; if it
                // cannot be loaded, the PictureName image is restored.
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
            // When Image1 names a loadable picture, it replaces whatever image was chosen above.
            if (!string.IsNullOrEmpty(_xmlProperty.Image1))
            {
                string pictureName = Path.GetFileNameWithoutExtension(_xmlProperty.Image1);
                if (!string.IsNullOrEmpty(pictureName))
                {
                    String url = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", pictureName);
                    try
                    {
                        Image = ResourceHelper.GetImageSourceFromConstantResource(url);
                        // The Image notification is queued on the UI dispatcher rather than raised
                        // inline.
                        UIDispatcher.Dispatcher.BeginInvoke(new Action(() => OnPropertyChanged(() => Image)), new object[] { });
                     }
                    catch { }
                }

            }
        }
        #endregion
    }


}
