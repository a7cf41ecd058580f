/*
 * Numeric text box row with a check flag, backed by a dynamic attribute record whose Value string
 * is edited directly. An XML num property held in Tag mirrors that string. SetDynamicStringValue
 * writes the record first, then, only if the string differs from the mirror, updates the XML
 * property, marks the row changed and raises OnValueChange. Refresh reads the Tag property back
 * into Value, visibility, enabled state and image.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using HelperClassen.XML_Article;
using System;
using System.IO;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class XMLDynamicCheckNumTextBoxPropertyViewModel : CheckNumTextBoxPropertyViewModel, IXMlDynamicFieldRefresh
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
        public XMLDynamicCheckNumTextBoxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            _dynamicField = dynamicField;
            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            if (!string.IsNullOrEmpty(_dynamicField.PictureName))
            {
                // A picture that fails to load is swallowed, and the row simply has no image.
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
            // ImosData is set before the delegates are used, because both cast it to
            // ICAMAttributeDynamicData.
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
            // Example: typing "12" over a stored "10" writes "12" to the record, copies it to the
            // XML property and fires OnValueChange. Typing "10" again when the mirror already
            // holds "10" only rewrites the record.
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
            // Tag is read as the XMLArticleProperty base type; if it no longer holds one, Refresh
            // does nothing.
            XMLArticleProperty tmpProperty = Tag as XMLArticleProperty;
            if (tmpProperty != null)
            {

                // Value is reassigned only when the strings differ. While Tag still holds
                // _xmlProperty, the write-back through SetFunc finds the mirror already equal and
                // raises no OnValueChange.
                if (string.Compare(Value, tmpProperty.Value) != 0)
                    Value = tmpProperty.Value;


                if (IsVisible != tmpProperty.Visible)
                    IsVisible = tmpProperty.Visible;

                // Visibility comes from Tag, while the lock state and Image1 come from
                // _xmlProperty; the two are the same object unless Tag or XmlProperty has been
                // reassigned.
                if (Enabled != !_xmlProperty.Locked)
                    Enabled = !_xmlProperty.Locked;


                if (!string.IsNullOrEmpty(_xmlProperty.Image1))
                {
                    // The directory and extension are stripped, so "pics/size.png" loads the
                    // resource "size".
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

            }
        }
        #endregion
    }


}
