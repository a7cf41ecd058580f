/*
 * Builds a check box row from a dynamic attribute record and keeps three copies of its state in
 * step: the record's Value string, an XML checkbox property held in Tag, and the bound boolean.
 * User edits flow through SetFunc into the record and the XML property, with the strings "1" and
 * "0" standing for ticked and unticked. Refresh works in the other direction, pulling the XML
 * property's value, visibility, lock state and image back into the row.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using HelperClassen.XML_Article;
using System;
using System.IO;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class XMLDynamicCheckCheckBoxPropertyViewModel : CheckCheckBoxPropertyViewModel, IXMlDynamicFieldRefresh
    {
        private CAMAttributeDynamicData _dynamicField;
        #region properties
        private XMLArticleCheckboxProperty _xmlProperty;

        /// <summary>
        /// Raised by SetDynamicCheckBoxValue when the new "1" or "0" string differs from the XML
        /// property's value.
        /// </summary>
        public event EventHandler OnValueChange;

        public XMLArticleCheckboxProperty XmlProperty
        {
            get { return _xmlProperty; }
            set { _xmlProperty = value; }
        }
        #endregion
        #region Methods
        public XMLDynamicCheckCheckBoxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            _dynamicField = dynamicField;

            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            if (!string.IsNullOrEmpty(_dynamicField.PictureName))
            {
                String url = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", _dynamicField.PictureName);
                // A picture that cannot be loaded is ignored, so the row has no image but
                // construction still succeeds.
                try
                {
                    Image = ResourceHelper.GetImageSourceFromConstantResource(url);
                }
                catch { }
            }

            _xmlProperty = new XMLArticleCheckboxProperty();
            _xmlProperty.Name = dynamicField.Attribute;
            _xmlProperty.Checked = "1";
            _xmlProperty.Unchecked = "0";
            _xmlProperty.Value = dynamicField.Value;
            _xmlProperty.ToolTip = Translate(dynamicField.ToolTip, "");
            Tag = _xmlProperty;
            ImosData = _dynamicField;
            // Both delegates cast ImosData to ICAMAttributeDynamicData, so ImosData must stay the
            // record assigned on the line above.
            GetFunc = imosData => (GetDynamicCheckBoxValue((ICAMAttributeDynamicData)imosData));
            SetFunc = (imosData, newValue) => SetDynamicCheckBoxValue((ICAMAttributeDynamicData)imosData, newValue);
            SetUniqueIdString(this.GetType().GUID, new object[] { dynamicField.Attribute });
        }
        #endregion

        #region IXMlDynamicFieldRefresh
        public CAMAttributeDynamicData GetDynamicField()
        {
            return _dynamicField;
        }

        private bool GetDynamicCheckBoxValue(ICAMAttributeDynamicData dynamicField)
        {
            // Only a value equal to "1" reads as true; "0", empty, null or any other text reads as
            // false.
            if (string.Compare(dynamicField.Value, "1") == 0)
                return true;
            return false;
        }

        private void SetDynamicCheckBoxValue(ICAMAttributeDynamicData dynamicField, bool newValue)
        {

            // For example, ticking the box writes "1" to the record. If the XML property still
            // held "0", it is updated and OnValueChange fires; otherwise nothing more happens.
            dynamicField.Value = newValue == true ? "1" : "0";
            if (string.Compare(_xmlProperty.Value, dynamicField.Value) != 0)
            {
                _xmlProperty.Value = dynamicField.Value;

                if (OnValueChange != null)
                    OnValueChange(this, EventArgs.Empty);
            }
         }


        public void Refresh()
        { 
            bool tmpValue = false;
            if (string.Compare(_xmlProperty.Value, "1") == 0)
                tmpValue = true;

            // Assigning Value runs SetFunc, which rewrites the record's string, so the comparison
            // skips that work when the box already matches. Suppose the XML value is empty and the
            // box is ticked: the write-back stores "0" in both copies and raises OnValueChange.
            if (Value != tmpValue)
                Value = tmpValue;

            if (IsVisible != _xmlProperty.Visible)
                IsVisible = _xmlProperty.Visible;

            // Enabled is the inverse of the XML Locked flag.
            if (Enabled != !_xmlProperty.Locked)
                Enabled = !_xmlProperty.Locked;


            if (!string.IsNullOrEmpty(_xmlProperty.Image1))
            {
                // Only the bare file name forms the resource path, so an Image1 of "pics/door.png"
                // loads "door"; a successful load replaces the constructor's image.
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

        #endregion
    }


}
