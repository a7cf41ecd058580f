/*
 * Formula text-box property for one dynamic CAM attribute, editing the attribute's string value
 * directly. The constructor sets the label, an optional image and a numeric XML property built
 * from the attribute, stores that property in Tag, and binds GetFunc and SetFunc to the attribute.
 * A write that changes the XML property's value marks the row changed and raises OnValueChange.
 * Refresh pulls value, visibility, lock state and image back from the XML property, and pasted
 * values are pushed to the model afterwards.
 */
using System.IO;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using global::HelperClassen.XML_Article;
using imos.Data;
using WPFFramework.HelperClassen;
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class XMLDynamicTextBoxPropertyViewModel : FormulaTextBoxPropertyViewModel, IXMlDynamicFieldRefresh
    {
        private CAMAttributeDynamicData _dynamicField;

        private XMLArticleNumProperty _xmlProperty;

        public event EventHandler OnValueChange;

        /// <summary>
        /// Enrthält die aktuellen Daten für diesen Control
        /// </summary>
        public XMLArticleNumProperty XmlProperty
        {
            get { return _xmlProperty; }
            set { _xmlProperty = value; }
        }

        public XMLDynamicTextBoxPropertyViewModel(CAMAttributeDynamicData dynamicField)
        {
            this._dynamicField = dynamicField;
            this.Label = Translate(_dynamicField.MsgNum, _dynamicField.Attribute);
            if (!string.IsNullOrEmpty(_dynamicField.PictureName))
            {
                // A failed image lookup is swallowed, leaving the row without an image.
                var imageName = String.Format("pack://application:,,,/WPFFrameworkPictures;component/Resources/PropertyGridItemImages/PXM/{0}.png", _dynamicField.PictureName);
                try
                {
                    this.Image = ResourceHelper.GetImageSourceFromConstantResource(imageName);
                }
                catch
                {
                }
            }

            _xmlProperty = new XMLArticleNumProperty();
            _xmlProperty.Name = dynamicField.Attribute;
            _xmlProperty.Value = dynamicField.Value;
            _xmlProperty.ToolTip = Translate(dynamicField.ToolTip);
            this.Tag = _xmlProperty;
            this.ImosData = (IimosData)_dynamicField;
            this.GetFunc = (imosData) => GetDynamicStringValue((ICAMAttributeDynamicData)imosData);
            // The casts assume ImosData remains the dynamic attribute object and that the bound
            // value is a string.
            this.SetFunc = (imosData, newValue) => SetDynamicStringValue((ICAMAttributeDynamicData)imosData, (string)newValue);

            this.SetUniqueIdString(this.GetType().GUID, dynamicField.Attribute);
        }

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
            dynamicField.Value = newValue;
            // IsChanged is set and OnValueChange raised only when the XML property value really
            // changes. Writing the same text again does neither.
            if (String.Compare(_xmlProperty.Value, dynamicField.Value) != 0)
            {
                _xmlProperty.Value = dynamicField.Value;
                this.IsChanged = true;
                // Über mehrere Ecken setzt sich sonst Bedingung: ElementManagerControl.ViewModel.PropertyGridViewModel.CAMAssemblyEditingTechTreeViewModel.AttributeChanged
                // durch
                if (OnValueChange != null)
                    OnValueChange(this, System.EventArgs.Empty);
            }
        }

        public void Refresh()
        {
            // Value and visibility come from Tag, while lock state and image come from
            // _xmlProperty. They differ if Tag is replaced, and a Tag that is not an
            // XMLArticleProperty skips the whole refresh.
            XMLArticleProperty xmlProperty = this.Tag as XMLArticleProperty;

            if (xmlProperty != null)
            {
                if (String.Compare(Value, xmlProperty.Value) != 0)
                {
                    Value = xmlProperty.Value;
                }

                if (this.IsVisible != xmlProperty.Visible)
                {
                    this.IsVisible = xmlProperty.Visible;
                }

                if (this.Enabled != !_xmlProperty.Locked)
                {
                    this.Enabled = !_xmlProperty.Locked;
                }

                if (!string.IsNullOrEmpty(_xmlProperty.Image1))
                {
                    // For example, an Image1 of "pics/drill.png" gives the resource drill.png in
                    // the PXM folder.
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

        /// <summary>
        /// Funktion für das Einfügen in _PXMechanism
        /// ReInitialize wird ignoriert und noRefresh
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            base.SetCopyPasteValue(value);
            RefreshValue(); // refresh Daten ins Model
        }

    }
}
