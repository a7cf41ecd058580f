/*
 * Text box row with a check flag, backed by a dynamic attribute record and mirrored into an XML
 * num property held in Tag. Writes go to the record first; the mirror is updated, IsChanged set
 * and OnValueChange raised only when the new string differs from the mirror. Refresh copies value,
 * visibility, lock state and Image1 from the Tag property back into the row, then queues an
 * IsVisible notification on the UI dispatcher.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using HelperClassen.XML_Article;
using System;
using System.IO;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class XMLDynamicCheckTextBoxPropertyViewModel : CheckTextBoxPropertyViewModel, IXMlDynamicFieldRefresh
    {
        private CAMAttributeDynamicData _dynamicField;
        #region properties
        private XMLArticleNumProperty _xmlProperty;

        public event EventHandler OnValueChange;

        public XMLArticleNumProperty XmlProperty
        {
            get { return _xmlProperty; }
            set { _xmlProperty = value; }
        }

        #endregion
        #region Methods
        public XMLDynamicCheckTextBoxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            _dynamicField = dynamicField;
            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            if (!string.IsNullOrEmpty(_dynamicField.PictureName))
            {
                // The constructor's image comes from the record's PictureName, and a failed load
                // is ignored.
                String url = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", _dynamicField.PictureName);
                try
                {
                    Image = ResourceHelper.GetImageSourceFromConstantResource(url);
                }
                catch { }
            }

            _xmlProperty = new XMLArticleNumProperty();
            _xmlProperty.Name = dynamicField.Attribute;
            _xmlProperty.Value = dynamicField.Value;
            _xmlProperty.ToolTip = Translate(dynamicField.ToolTip, "");
            Tag = _xmlProperty;
            // The record becomes ImosData before the delegates are wired, since each delegate
            // casts ImosData back to ICAMAttributeDynamicData.
            ImosData = _dynamicField;
            GetFunc = imosData => (GetDynamicStringValue((ICAMAttributeDynamicData)imosData));
            SetFunc = (imosData, newValue) => SetDynamicStringValue((ICAMAttributeDynamicData)imosData, newValue);
            SetUniqueIdString(this.GetType().GUID, new object[] { dynamicField.Attribute });
        }
        #endregion

        #region iXmlDynamicFieldRefresh

        public CAMAttributeDynamicData GetDynamicField()
        {
            return _dynamicField;
        }

        private string GetDynamicStringValue(ICAMAttributeDynamicData dynamicField)
        {
            return dynamicField.Value;
        }

        private void SetDynamicStringValue(ICAMAttributeDynamicData dynamicField, string newValue)
        {
            // Example: entering "abc" over a stored "xyz" updates both copies and fires
            // OnValueChange; entering "xyz" again changes only the record.
            dynamicField.Value = newValue;
            if (string.Compare(_xmlProperty.Value, dynamicField.Value) != 0)
            {
                _xmlProperty.Value = dynamicField.Value;
                IsChanged = true;

                if (OnValueChange != null)
                    OnValueChange(this, EventArgs.Empty);
            }
        }

        public void Refresh()
        {
            // If Tag is not an XMLArticleProperty, the whole refresh is skipped, including the
            // dispatcher notification.
            XMLArticleProperty tmpProperty = Tag as XMLArticleProperty;
            if (tmpProperty != null)
            {
                // Because Tag normally is _xmlProperty, assigning Value here writes back a string
                // the mirror already holds, so OnValueChange is not raised.
                if (string.Compare(Value, tmpProperty.Value) != 0)
                    Value = tmpProperty.Value;

                if (IsVisible != tmpProperty.Visible)
                    IsVisible = tmpProperty.Visible;

                // Enabled is the inverse of the XML Locked flag.
                if (Enabled != !_xmlProperty.Locked)
                    Enabled = !_xmlProperty.Locked;

                if (!string.IsNullOrEmpty(_xmlProperty.Image1))
                {
                    // Only the bare file name is used, so an Image1 of "img/note.png" loads
                    // "note".
                    string pictureName = Path.GetFileNameWithoutExtension(_xmlProperty.Image1);
                    if (!string.IsNullOrEmpty(pictureName))
                    {
                        String url = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", pictureName);
                        try
                        {
                            Image = ResourceHelper.GetImageSourceFromConstantResource(url);
                        }
                        catch { }
                    }
                }

                // The IsVisible notification is queued on the UI dispatcher and raised later, even
                // when visibility did not change.
                UIDispatcher.Dispatcher.BeginInvoke(new Action(() => OnPropertyChanged(() => IsVisible)), new object[] { });
            }
        }
        #endregion
    }
}
