/*
 * Check-box property for one dynamic CAM attribute, showing its string value "1" or "0" as a
 * boolean. The constructor sets the label, an optional image and a check-box XML property built
 * from the attribute, then binds GetFunc and SetFunc to the attribute. When a write changes the
 * XML property's value, OnValueChange fires. Refresh later pulls value, visibility, lock state and
 * image from that XML property into the view model.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using global::HelperClassen.XML_Article;
using imos.Data;
using System.IO;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class XMLDynamicCheckBoxPropertyViewModel : CheckBoxPropertyViewModel, IXMlDynamicFieldRefresh
    {
        private CAMAttributeDynamicData _dynamicField;

        private XMLArticleCheckboxProperty _xmlProperty;

        public event EventHandler OnValueChange;
        public XMLArticleCheckboxProperty XmlProperty
        {
            get { return _xmlProperty; }
            set { _xmlProperty = value; }
        }

        public XMLDynamicCheckBoxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            this._dynamicField = dynamicField;
            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            if (!string.IsNullOrEmpty(_dynamicField.PictureName))
            {
                // The image is looked up by picture name in the PXM resource folder. A failed
                // lookup is ignored and leaves the row without an image.
                var imageName = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", _dynamicField.PictureName);
                try
                {
                    this.Image = ResourceHelper.GetImageSourceFromConstantResource(imageName);
                }
                catch
                {
                }
            }
            _xmlProperty = new XMLArticleCheckboxProperty();
            _xmlProperty.Name = dynamicField.Attribute;
            _xmlProperty.Checked = "1";
            _xmlProperty.Unchecked = "0";
            _xmlProperty.Value = dynamicField.Value;
            _xmlProperty.ToolTip = Translate(dynamicField.ToolTip);
            // Tag refers to the same object that XmlProperty returns.
            this.Tag = _xmlProperty;
            this.ImosData = (IimosData)_dynamicField;
            this.GetFunc = (imosData) => GetDynamicCheckBoxValue((ICAMAttributeDynamicData)imosData);
            // The casts assume ImosData remains the dynamic attribute object and that the bound
            // value is a bool.
            this.SetFunc = (imosData, newValue) => SetDynamicCheckBoxValue((ICAMAttributeDynamicData)imosData, (bool)newValue);

            this.SetUniqueIdString(this.GetType().GUID, dynamicField.Attribute);
        }

        public CAMAttributeDynamicData GetDynamicField()
        {
            return _dynamicField;
        }

        private bool GetDynamicCheckBoxValue(ICAMAttributeDynamicData dynamicField)
        {
            // Only the exact string "1" reads as checked. Anything else, including null or "true",
            // reads as unchecked.
            return String.Compare(dynamicField.Value, "1") == 0 ;
        }

        private void SetDynamicCheckBoxValue(ICAMAttributeDynamicData dynamicField, bool newValue)
        {
            dynamicField.Value = newValue ? "1" : "0";
            // The event fires only when the XML property really changes, so writing the same state
            // again notifies no one.
            if (String.Compare(_xmlProperty.Value, dynamicField.Value) != 0)
            {
                _xmlProperty.Value = dynamicField.Value;
                // Über mehrere Ecken setzt sich sonst Bedingung: ElementManagerControl.ViewModel.PropertyGridViewModel.CAMAssemblyEditingTechTreeViewModel.AttributeChanged
                // durch
                if (OnValueChange != null)
                    OnValueChange(this, System.EventArgs.Empty);
            }
        }

        public void Refresh()
        {
            // Each setter runs only when its value differs, so unchanged fields cause no setter
            // side effects.
            var boolValue = String.Compare(_xmlProperty.Value, "1") == 0 ? true : false; 
            if (this.Value != boolValue)
            {
                this.Value = boolValue;
            }

            if (this.IsVisible != _xmlProperty.Visible)
            {
                this.IsVisible = _xmlProperty.Visible;
            }

            if (this.Enabled != !_xmlProperty.Locked)
            {
                this.Enabled = !_xmlProperty.Locked;
            }

            if (!string.IsNullOrEmpty(_xmlProperty.Image1))
            {
                // Only the bare file name is used. For example, "dir/valve.bmp" maps to the
                // resource valve.png.
                var pictureName = Path.GetFileNameWithoutExtension(_xmlProperty.Image1);
                if (!string.IsNullOrEmpty(pictureName))
                {
                    var imageName = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", pictureName);
                    try
                    {
                        this.Image = ResourceHelper.GetImageSourceFromConstantResource(imageName);
                    }
                    catch
                    {
                        // Das kann passieren wenn das Bild fehlt.
                    }
                }
            }
        }

    }
}
