/*
 * Builds a property grid of global CAM settings from database rows, one entry per row. The row's
 * DataType chooses a text box, a checkbox or a combobox. Each entry reads and writes the row's
 * string AttrValue through the private getter and setter pairs. Every setter then calls Save,
 * which writes back all loaded rows and clears the IsChanged mark on every grid entry. The grid is
 * filled once, in the constructor.
 */
using imos.Data.Model.PXM;
using imos.Data;
using WPFFramework.HelperClassen;
using System.Windows;
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;
using System.Windows.Controls;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMGlobalSettingsPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region fields
        /// <summary>
        /// Holds the rows loaded by FillPropertyGrid. It is null until then, which is why Save
        /// checks it. Save writes back every row held here, not just the edited one.
        /// </summary>
        ObservableCollection<ICamDlGlobalAttrValue> _globalAttrList = null;
        #endregion

        #region properties

        #endregion

        #region ctor

        /// <summary>
        /// CAMGlobalSettingsPropertyGridViewModel ctor
        /// </summary>
        public CAMGlobalSettingsPropertyGridViewModel() : base()
        {
            Name = Translate(7504, "Globale Einstellungen");
            NameMaxLength = 0;
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_PXM_GLOBALSETTINGS);
            // Runs in the constructor, after base(), because it reads through _sqlConnect.
            FillPropertyGrid();
        }

        #endregion

        #region init

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        #endregion

        #region Propertyoperations


        /// <summary>
        /// Returns null because the settings are spread over many rows rather than one main record.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Properties is not cleared here, so each call appends another full set of entries to what
        /// is already there.
        /// </summary>
        public void FillPropertyGrid()
        {
            CamDlGlobalAttrValueCollection Attails = new CamDlGlobalAttrValueCollection(_sqlConnect);
            _globalAttrList = Attails.GetimosDataCollection();

            #region iterates over the GlobalAttrList and fills the PropertyGrid dynamically
            foreach (var globalattr in _globalAttrList)
            {
                switch (globalattr.DataType)
                {
                    #region string & int
                    // These four types are all edited as free text. A Double value is stored
                    // exactly as typed, with no numeric conversion.
                    case (int)CamMachineSettingsPropertyGridViewModel.DynamicDataTypes.String:
                    case (int)CamMachineSettingsPropertyGridViewModel.DynamicDataTypes.Double:
                    case (int)CamMachineSettingsPropertyGridViewModel.DynamicDataTypes.Path:
                    case (int)CamMachineSettingsPropertyGridViewModel.DynamicDataTypes.Function:
                        // TextBox
                        TextBoxPropertyViewModel textBoxProperty = GetTextBoxProperty(
                            Translate(globalattr.MsgNum, globalattr.Attribute),
                            globalattr,
                            (imosData) => GetDynamicStringValue((ICamDlGlobalAttrValue)imosData),
                            (imosData, newValue) => SetDynamicStringValue((ICamDlGlobalAttrValue)imosData, (string)newValue)
                            );
                        Properties.Add(textBoxProperty);
                        break;
                    #endregion

                    #region bool
                    // Stored as "1" or "0" in AttrValue; see SetDynamicCheckBoxValue and
                    // GetDynamicCheckBoxValue.
                    case (int)CamMachineSettingsPropertyGridViewModel.DynamicDataTypes.Bool:
                        // CheckBox
                        CheckBoxPropertyViewModel checkBoxProperty = GetCheckBoxProperty(
                            Translate(globalattr.MsgNum, globalattr.Attribute),
                            globalattr,
                            (imosData) => GetDynamicCheckBoxValue((ICamDlGlobalAttrValue)imosData),
                            (imosData, newValue) => SetDynamicCheckBoxValue((ICamDlGlobalAttrValue)imosData, newValue)
                            );

                        Properties.Add(checkBoxProperty);
                        break;
                    #endregion

                    #region Entry
                    // The combobox choices are loaded per attribute, looked up by the attribute's
                    // name.
                    case (int)CamMachineSettingsPropertyGridViewModel.DynamicDataTypes.Entry:
                        // ComboBox
                        ObservableCollection<DataListElement> entries = GetComboboxItems(globalattr.Attribute);
                        ComboBoxPropertyViewModel comboBoxProperty = GetComboBoxProperty(
                            Translate(globalattr.MsgNum, globalattr.Attribute),
                            globalattr,
                            entries,
                            (imosData) => GetDynamicComboBoxValue((ICamDlGlobalAttrValue)imosData),
                            (imosData, newValue) => SetDynamicComboBoxValue((ICamDlGlobalAttrValue)imosData, newValue)
                            );


                        Properties.Add(comboBoxProperty);
                        break;
                    #endregion
                    // A row with any other DataType gets no grid entry, but Save still writes it
                    // back with the rest.
                    default:
                        // should not occur
                        break;
                }            
            }
            #endregion
        }

        /// <summary>
        /// Each translation row becomes one item. Name is the translated text, with AttrValue as
        /// the fallback, and Key is the raw AttrValue. The Key is what SetDynamicComboBoxValue
        /// stores, so the saved value is independent of the display language.
        /// </summary>
        private ObservableCollection<DataListElement> GetComboboxItems(string attrName)
        {
            // collection
            ObservableCollection<DataListElement> dataListItems = new ObservableCollection<DataListElement>();
            // sql
            var transAttrList = new CamDlGlobalAttrValueTransCollection(_sqlConnect, attrName);
            ObservableCollection<ICamDlGlobalAttrValueTrans> transAttr = transAttrList.GetimosDataCollection();
            // temp element
            DataListElement tempElement = null;

            #region generate the combobox content
            // filling the entrycollection
            foreach (var attrEntry in transAttr)
            {
                tempElement             = new DataListElement();
                tempElement.Name        = Translate(attrEntry.MsgNum, attrEntry.AttrValue);
                tempElement.Key         = attrEntry.AttrValue;
                dataListItems.Add(tempElement);
            }
            #endregion

            return dataListItems;
        }

        /// <summary>
        /// Left empty: this grid takes no name and is filled by the parameterless overload instead.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
        }

        private string GetDynamicStringValue(ICamDlGlobalAttrValue dynamicField)
        {
            return dynamicField.AttrValue;
        }

        private void SetDynamicStringValue(ICamDlGlobalAttrValue dynamicField, string newValue)
        {
            dynamicField.AttrValue = newValue;
            // Every single edit triggers a full save of all rows.
            Save();
        }

        private void SetDynamicComboBoxValue(ICamDlGlobalAttrValue dynamicField, DataListElement newValue)
        {
            // Stores the item's Key, not its translated Name.
            dynamicField.AttrValue = newValue.Key;
            Save();
        }

        private object GetDynamicComboBoxValue(ICamDlGlobalAttrValue dynamicField)
        {
            // Returns the raw stored string, which matches the Key of the chosen item.
            return dynamicField.AttrValue;
        }

        private void SetDynamicCheckBoxValue(ICamDlGlobalAttrValue dynamicField, bool newValue)
        {
            // Checked becomes "1" and unchecked becomes "0".
            dynamicField.AttrValue = newValue ? "1" : "0";
            Save();
        }

        private bool GetDynamicCheckBoxValue(ICamDlGlobalAttrValue dynamicField)
        {
            // Only the exact string "1" reads as checked. Values such as "true", " 1" or null all
            // read as unchecked.
            return string.Compare(dynamicField.AttrValue, "1") == 0 ? true : false;
        }
        #endregion

        /// <summary>
        /// Writes every setting and clears the changed marks of the fields.
        /// </summary>
        public void Save()
        {
            if (_globalAttrList != null)
            {
                foreach (var globalattr in _globalAttrList)
                {
                    // Each row is updated regardless of whether it changed.
                    globalattr.Update();
                }
            }
            // Runs even when nothing was loaded, so afterwards every entry reads as unchanged.
            ResetDataChangedFlag();
        }

        #region helper

        void ResetDataChangedFlag()
        {
            if (Properties != null)
            {
                #region iterate over every propertie and set the armed-flag to false
                foreach (var item in Properties)
                {
                    item.IsChanged = false;
                }
                #endregion
            }
        }

        #endregion

    }
}
