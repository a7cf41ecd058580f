/*
 * Builds a property grid of CAM machine attributes for one machine name and machine class.
 * FillPropertyGrid reads every attribute definition from the database. It keeps those listed for
 * the class in the visibility table, or all of them when that query returns no rows, and marks as
 * checked each item for which the machine already stores a value. FillMachineProperty then turns
 * every visible item into a check-text, check-check or check-combo row, chosen by DataType.
 * ShowCheckedProperties and ShowAllProperties filter the shared _machineAttributes dictionary; the
 * latter rebuilds the grid as a folder tree from an XML article whose logic manager reruns on
 * every value change. Edits set per-item Changed flags, which GetDataChanged and SetChanged read
 * and reset, and Save or SaveAs replaces the machine's stored values with the checked items.
 */
#define NETFRAMEWORK

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections.ObjectModel;

using WPFFramework.ViewModel;
using WPFFramework.Services;
using imos.Data;
using Win = System.Windows;

using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.PXM;
using imos.Data.Model.Basisdaten;

using ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachining;
using ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachine;

using imos.MVVMHelper;
using imos.Base;

using HelperClassen.XML_Article;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Every grid row, in either layout, reads from and writes back into an item held in
    /// _machineAttributes, so these items are the single state that the show, change-tracking and
    /// save methods share.
    /// </summary>
    public class CAMMachineAttributeListViewModel : BasePropertyGridViewModel
    {

        #region Member

        /// <summary>
        /// The machine name selects which stored attribute values are loaded as checked, and it is
        /// the default target of Save.
        /// </summary>
        private string _machineName = string.Empty;
        /// <summary>
        /// The machine class selects the rows of the visibility table, the MACHINE_CLASS section
        /// read by LoadFromXml and the XML parameter file named by the UI logic.
        /// </summary>
        private string _machineClass = string.Empty;
        /// <summary>
        /// Stays null until ShowAllProperties first builds the XML layout; while it is null,
        /// GetXMLFileName returns an empty string.
        /// </summary>
        private PXMUILogic _uiLogic = null;
        /// <summary>
        /// Created anew by every XML rebuild; while it is null, OnXMLDynamicValueChange does
        /// nothing.
        /// </summary>
        private XMLArticle _xmlArticle = null;

        /// <summary>
        /// Replaced by a fresh database read on every FillMachineAttributes call.
        /// </summary>
        private CamDlMachineAttrNameCollection _allAttributes = null;

        /// <summary>
        /// Keyed by attribute name; Dictionary.Add throws when two kept definitions share a name,
        /// so names must be unique per load.
        /// </summary>
        Dictionary<string, ICAMMachineAttributeItem> _machineAttributes = new Dictionary<string, ICAMMachineAttributeItem>();

        /// <summary>
        /// The getters and setters switch on this value, so any value not matched in their switch
        /// leaves the default result in place; GetFieldText throws unless its type argument is a
        /// FIELD_ID.
        /// </summary>
        private enum FIELD_ID
        {
            ATTRIBUTE,
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Only stores the keys; no data is read and the grid stays empty until FillPropertyGrid
        /// runs.
        /// </summary>
        public CAMMachineAttributeListViewModel(string machineName, string machineClass)
        {
            _machineName = machineName;
            _machineClass = machineClass;
        }

        #endregion


        #region PropertyGridViewModel + DataGrid Headers

        /// <summary>
        /// No single database record backs this grid, so no main item is returned.
        /// </summary>
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Makes every item visible with its checkbox shown and then builds the hierarchical XML
        /// layout, not the flat one, so switching to all properties also switches the grid's form.
        /// </summary>
        public void ShowAllProperties()
        {
            foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
            {
                if (item.Value != null)
                {
                    item.Value.IsVisible = true;
                    item.Value.CheckedVisible = true;
                }
            }

            FillMachineXMLLogicProperty();
            OnPropertyChanged(() => Properties);
        }

        /// <summary>
        /// Hides the checkbox on every item and shows only the checked ones, then builds the flat
        /// layout. Example: items with Checked true, false, true give two rows, each built through
        /// the overload without checked delegates because CheckedVisible is now false.
        /// </summary>
        public void ShowCheckedProperties()
        {
            foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
            {
                if (item.Value != null)
                {
                    item.Value.CheckedVisible = false;
                    if (item.Value.Checked == true)
                    {
                        item.Value.IsVisible = true;
                    }
                    else
                    {
                        item.Value.IsVisible = false;
                    }
                }
            }

            FillMachineProperty();
            OnPropertyChanged(() => Properties);
        }



        #endregion


        #region Load & Fetch Machine Attributes

        #region Load PXM MachineParameterFile XML

        /// <summary>
        /// Resolves the service and asks for the IMOS setting. Only when that call returns a value
        /// above zero is BIN appended, giving "&lt;setting&gt;\BIN". When the service cannot be
        /// resolved the result is empty, and when the call returns zero or less the out value is
        /// returned as the call left it.
        /// </summary>
        private string GetXMLRootPath()
        {
            //IMOS ServicePath laden
            string imosDrive = string.Empty;
            IimosAPIInterface m_imosAPIInterface;
            if (ServiceLocator.TryResolve<IimosAPIInterface>(out m_imosAPIInterface) == true)
            {
                if (m_imosAPIInterface.GetImosEnvSetting("IMOS", out imosDrive) > 0)
                {
                    imosDrive = System.IO.Path.Combine(imosDrive, "BIN");
                }
            }
            return imosDrive;
        }

        /// <summary>
        /// Reads "&lt;root&gt;\PXM\PXMMachineParameter.xml" through LoadFromXml when the file
        /// exists; a missing file yields null rather than an empty list.
        /// </summary>
        private List<string> LoadPXMMachineParamaterFile()
        {
            string xmlfile = string.Format("{0}\\PXM\\PXMMachineParameter.xml", GetXMLRootPath());
            if (System.IO.File.Exists(xmlfile))
            {
                return LoadFromXml(xmlfile);
            }
            return null;
        }

        #endregion


        #region Load PXM MachineParameterFile DATABASE

        /// <summary>
        /// Returns the attribute names listed for the machine class in the visibility table. The
        /// result is null when the class is empty, when the query gives no rows, or when an
        /// exception is raised before the first row; an exception after some rows returns the rows
        /// read so far. The finally block closes the connection on every path that opened it.
        /// </summary>
        private List<string> LoadPXMMachineParamaterFromDB()
        {
            List<string> resultList = null;
            if (string.IsNullOrEmpty(_machineClass) == false)
            {
                try
                {
                    _sqlConnect.OpenConnection();
                    SqlCommand sqlComm = new SqlCommand();
                    sqlComm.Connection = _sqlConnect.GetConnection();
                    sqlComm.CommandType = System.Data.CommandType.Text;
                    // The class is passed as a SQL parameter rather than joined into the command
                    // text.
                    sqlComm.CommandText = "SELECT ATTRIBUTE FROM CAMDLMACHINEATTRVISIBILITY WHERE MACHINECLASS = @machineClass";
                    sqlComm.Parameters.AddWithValue("@machineClass", _machineClass);

                    using (SqlDataReader sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // The list is created only on the first row, so an empty result stays
                            // null, and FillMachineAttributes reads null as "no filter, keep every
                            // attribute".
                            if (resultList == null)
                                resultList = new List<string>();

                            resultList.Add(sqlReader.GetString(0));
                        }
                    }

                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.HAS_EXCEPTION, ex);
                }
                finally
                {
                    _sqlConnect.CloseConnection();
                }
            }

            return resultList;
        }

        #endregion


        #region Load Parameter
        /// <summary>
        /// Collects the value of the name attribute from each direct PARAM child element, matching
        /// both names without regard to case, and skips text and comment nodes through the NodeType
        /// test. Example: &lt;GLOBAL&gt;&lt;PARAM name="A"/&gt;&lt;param
        /// NAME="B"/&gt;&lt;/GLOBAL&gt; gives ["A", "B"].
        /// </summary>
        private List<string> LoadParams(XNode xmlNode)
        {
            List<string> paramList = new List<string>();

            // The cast is valid because both callers pass only nodes that have already been
            // checked as elements.
            foreach (XNode xParam in ((XElement)xmlNode).Nodes())
            {
                if (xParam.NodeType == XmlNodeType.Element &&
                    string.Compare(((XElement)xParam).Name.LocalName, "PARAM", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    foreach (XAttribute paramAttribName in ((XElement)xParam).Attributes())
                    {

                        if (string.Compare(paramAttribName.Name.LocalName, "name", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            paramList.Add(paramAttribName.Value);
                        }
                    }
                }
            }

            return paramList;
        }

        #endregion


        #region Load XML

        /// <summary>
        /// Returns the parameter names from every GLOBAL section plus every MACHINE_CLASS section
        /// whose name equals _machineClass without regard to case, in file order and with
        /// duplicates kept. Any exception, such as a missing or malformed file, ends the loop and
        /// returns the names gathered up to that point.
        /// </summary>
        public List<string> LoadFromXml(string xmlFileName)
        {
            List<string> xmlAttributes = new List<string>();

            try
            {
                XElement rootNode = XDocument.Load(xmlFileName).Root;

                foreach (XNode xmlNode in rootNode.Nodes())
                {
                    if (xmlNode.NodeType == XmlNodeType.Element)
                    {

                        if (string.Compare(((XElement)xmlNode).Name.LocalName, "GLOBAL", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            xmlAttributes.AddRange(LoadParams(xmlNode));
                        }
                        else if (string.Compare(((XElement)xmlNode).Name.LocalName, "MACHINE_CLASS", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                                 xmlNode.NodeType == XmlNodeType.Element)
                        {

                            foreach (XAttribute xAttrib in ((XElement)xmlNode).Attributes())
                            {

                                // The boolean argument makes this comparison case-insensitive, so
                                // a section named "router" matches the class "Router".
                                if (string.Compare(xAttrib.Name.LocalName, "name", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                                    string.Compare(xAttrib.Value, _machineClass, true) == 0)
                                {
                                    xmlAttributes.AddRange(LoadParams(xmlNode));
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return xmlAttributes;
        }

        #endregion

        #endregion


        #region FillFunctions

        /// <summary>
        /// The dictionary is cleared first so that a repeated fill does not fail on duplicate keys.
        /// Definitions are added before values are read because a value can only attach to an item
        /// that was kept. Values for attributes that the visibility filter dropped are therefore
        /// ignored.
        /// </summary>
        private void FillMachineAttributes()
        {
            _machineAttributes.Clear();

            List<string> visibleParameter = LoadPXMMachineParamaterFromDB();

            _allAttributes = new CamDlMachineAttrNameCollection(_sqlConnect);

            ICAMMachineAttributeItem newAttribute = null;
            foreach (ICamDlMachineAttrName imosData in _allAttributes.GetimosDataCollection())
            {
                CamDlMachineAttrName camDlMachineAttrName = (CamDlMachineAttrName)imosData;

                newAttribute = new CAMMachineAttributeItem()
                {
                    Name = camDlMachineAttrName.Attribute,
                    MsgNumber = camDlMachineAttrName.MsgNum,
                    DataType = camDlMachineAttrName.DataType,
                    ToolTip = camDlMachineAttrName.Tooltip,
                    Checked = false,
                    CheckedVisible = true,
                    IsVisible = true,
                };

                if (visibleParameter != null)
                {
                    // List.IndexOf uses case-sensitive string equality, so a visibility entry
                    // "SPEED" does not keep an attribute named "Speed".
                    if (visibleParameter.IndexOf(camDlMachineAttrName.Attribute) > -1)
                    {
                        _machineAttributes.Add(camDlMachineAttrName.Attribute, newAttribute);
                    }
                }
                else
                {
                    _machineAttributes.Add(camDlMachineAttrName.Attribute, newAttribute);
                }
            }

            // Loads the values stored for this machine name only.
            CamDlMachineAttrValueCollection _machineAttributesValues = new CamDlMachineAttrValueCollection(_sqlConnect, _machineName);

            foreach (ICamDlMachineAttrValue _machineAttributeValue in _machineAttributesValues.GetimosDataCollection())
            {
                // An item is checked exactly when the machine already has a stored value for it,
                // which is the state SaveAs later writes back.
                if (_machineAttributes.TryGetValue(_machineAttributeValue.Attribute, out newAttribute) == true)
                {
                    newAttribute.Value = _machineAttributeValue.AttrValue;
                    newAttribute.Checked = true;
                }

            }

        }

        /// <summary>
        /// Erstellt alle Felder innerhalb der Maschine eines Subassembly.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            // Reloads everything from the database on each call, so any unsaved edits held in the
            // items are replaced.
            FillMachineAttributes();
            FillMachineProperty();
            OnPropertyChanged(() => Properties);
        }



        /// <summary>
        /// Reports a change as soon as one item has its Changed flag set; an empty or null
        /// dictionary counts as unchanged.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool changed = false;

            if (_machineAttributes != null)
            {
                foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
                {
                    if (item.Value != null && item.Value.Changed == true)
                    {
                        changed = true;
                        break;
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Sets the same flag on the base view model, on every item and on each top-level row. Rows
        /// nested inside group properties of the XML layout are not visited here.
        /// </summary>
        public void SetChanged(bool changed)
        {
            DataChanged = changed;
            if (_machineAttributes != null)
            {
                foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
                {
                    if (item.Value != null)
                    {
                        item.Value.Changed = changed;
                    }
                }
            }

            foreach (BasePropertyViewModel item in Properties)
            {
                item.IsChanged = changed;
            }
        }

        #region CreateCheckTextBox

        /// <summary>
        /// Erstellt CheckTextBox
        /// </summary>
        /// <param name="elem"></param>
        protected void CreateCheckTextBox(ICAMMachineAttributeItem elem)
        {
            CheckTextBoxPropertyViewModel property = null;
            // With the checkbox shown, the checked getter and setter are passed so that the row's
            // checkbox binds to the item's Checked flag; otherwise the row offers only the text.
            if (elem.CheckedVisible == true)
            {
                property = GetCheckTextBoxProperty(
                    this.Translate(elem.MsgNumber, elem.Name),
                    elem as IimosData,
                    // getText
                    data =>
                    {
                        return GetAttributeStringValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                    },

                    // setText
                    (data, newValue) =>
                    {
                        SetAttributeStringValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    },

                    // GetChecked
                    data =>
                    {
                        return GetAttributeCheckedValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                    },
                    // SetChecked
                    (data, newValue) =>
                    {
                        SetAttributeCheckedValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    }

                );
            }
            else
            {
                property = GetCheckTextBoxProperty(
                    this.Translate(elem.MsgNumber, elem.Name),
                    elem as IimosData,
                    // getText
                    data =>
                    {
                        return GetAttributeStringValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                    },

                    // setText
                    (data, newValue) =>
                    {
                        SetAttributeStringValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    }
                );
            }

            // The field text shown for the row is the item's tooltip, resolved through
            // GetFieldText.
            property.FieldTextFunc = (modelObject) => this.GetFieldText(modelObject, FIELD_ID.ATTRIBUTE);

            this.Properties.Add(property);
        }

        #endregion

        #region CreateCheckCheckTextBox

        /// <summary>
        /// Erstellt CheckCheckTextBox
        /// </summary>
        /// <param name="elem"></param>
        protected void CreateCheckCheckTextBox(ICAMMachineAttributeItem elem)
        {
            // The value of this row is a boolean that GetAttributeCheckValue and
            // SetAttributeCheckValue store in the item as the strings "1" or "0".
            CheckCheckBoxPropertyViewModel property = null;
            if (elem.CheckedVisible == true)
            {
                property = GetCheckCheckBoxProperty(
                    this.Translate(elem.MsgNumber, elem.Name),
                    elem as IimosData,
                    // getValue
                     data =>
                    {
                        return GetAttributeCheckValue(data as CAMMachineAttributeItem);
                    },

                    // setValue
                    (data, newValue) =>
                    {
                        SetAttributeCheckValue(data as CAMMachineAttributeItem, newValue);
                    },

                    //getChecked
                    data =>
                    {
                        return GetAttributeCheckedValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                    },

                    //setChecked
                    (data, newValue) =>
                    {
                        SetAttributeCheckedValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    }
                    );
            }
            else
            {
                property = GetCheckCheckBoxProperty(
                    this.Translate(elem.MsgNumber, elem.Name),
                    elem as IimosData,
                    // getValue
                     data =>
                    {
                        return GetAttributeCheckValue(data as CAMMachineAttributeItem);
                    },

                    // setValue
                    (data, newValue) =>
                    {
                        SetAttributeCheckValue(data as CAMMachineAttributeItem, newValue);
                    }
                    );
            }
            property.FieldTextFunc = (modelObject) => this.GetFieldText(modelObject, FIELD_ID.ATTRIBUTE);

            this.Properties.Add(property);
        }

        #endregion


        #region CreateCheckCombobox


        /// <summary>
        /// Erstellt CheckComboBox
        /// </summary>
        /// <param name="elem"></param>
        protected void CreateCheckComboBox(ICAMMachineAttributeItem elem)
        {
            // The choices are read from the database for this attribute name each time the row is
            // built.
            ICamDlMachineAttrValueTransCollection comboBoxList = new CamDlMachineAttrValueTransCollection(_sqlConnect, elem.Name);
            ObservableCollection<DataListElement> dataListElements = new ObservableCollection<DataListElement>();

            DataListElement newElem = null;

            foreach (ICamDlMachineAttrValueTrans item in comboBoxList.GetimosDataCollection())
            {
                newElem = new DataListElement();
                newElem.Name = this.Translate(item.MsgNum, item.AttrValue.ToString());

                // Numeric values are identified by Index, and other values by Index -1 plus Key.
                // Example: "3" gives Index 3, while "ABC" gives Index -1 and Key "ABC";
                // SetAttributeCheckedComboBoxValue relies on this split.
                int result = 0;
                if (ViewModelBase.TryParseInvariantCulture(item.AttrValue, out result) == true)
                {
                    newElem.Index = result;
                }
                else
                {

                    newElem.Index = -1;
                    newElem.Key = item.AttrValue;
                }

                dataListElements.Add(newElem);
            }

            CheckComboBoxPropertyViewModel property = null;

            if (elem.CheckedVisible == true)
            {
                property = GetCheckComboBoxProperty(
                    this.Translate(elem.MsgNumber, elem.Name),
                    elem as IimosData,
                                    dataListElements,

                                    // getValue
                                    data =>
                                    {
                                        return GetAttributeCheckedComboBoxValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                                    },
                                    // setValue
                                    (data, newValue) =>
                                    {
                                        SetAttributeCheckedComboBoxValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                                    },
                                    // GetChecked
                                    data =>
                                    {
                                        return GetAttributeCheckedValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                                    },
                                    // SetChecked
                                    (data, newValue) =>
                                    {
                                        SetAttributeCheckedValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                                    }
                                    );
            }
            else
            {
                property = GetCheckComboBoxProperty(
                    this.Translate(elem.MsgNumber, elem.Name),
                    elem as IimosData,
                                    dataListElements,

                                    // getValue
                                    data =>
                                    {
                                        return GetAttributeCheckedComboBoxValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                                    },
                                    // setValue
                                    (data, newValue) =>
                                    {
                                        SetAttributeCheckedComboBoxValue(data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                                    }
                                    );
            }
            property.FieldTextFunc = (modelObject) => this.GetFieldText(modelObject, FIELD_ID.ATTRIBUTE);

            this.Properties.Add(property);
        }

        #endregion

        #region Create

        /// <summary>
        /// Rebuilds the flat layout from scratch, adding one row per visible item in dictionary
        /// order. DataType 1 gives a check-check row, 4 gives a combo row, and every other type
        /// gives a text row.
        /// </summary>
        private void FillMachineProperty()
        {
            DestroyProperties();

            foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
            {
                if (item.Value.IsVisible == true)
                {
                    switch (item.Value.DataType)
                    {
                        case 1: //Check-/Text-Textfeld
                            CreateCheckCheckTextBox(item.Value);
                            break;
                        case 4: //Check-/Auswahlfeld
                            CreateCheckComboBox(item.Value);
                            break;
                        default:
                            CreateCheckTextBox(item.Value);
                            break;
                    }
                }
            }

        }


        #endregion


        #endregion


        #region Save

        /// <summary>
        /// Writes the values under the current machine name.
        /// </summary>
        public void Save()
        {
            SaveAs(_machineName);
        }

        /// <summary>
        /// First deletes every stored value for the target name, then inserts one row for each item
        /// that is checked and has a non-null value, so an unchecked item ends up with no stored
        /// row. One record object is reused, with its fields overwritten before each Insert.
        /// Example: items A (checked, "5") and B (unchecked) leave just the row for A.
        /// </summary>
        public void SaveAs(string newName)
        {
            CamDlMachineAttrValueCollection.Delete(_sqlConnect, newName);

            CamDlMachineAttrValue camMachineAttrValue = null;
            camMachineAttrValue = new CamDlMachineAttrValue(_sqlConnect);
            camMachineAttrValue.ReadEmptyFields();
            foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
            {
                if (item.Value != null && item.Value.Checked == true && item.Value.Value != null)
                {
                    camMachineAttrValue.Machine = newName;
                    camMachineAttrValue.Attribute = item.Value.Name;
                    camMachineAttrValue.AttrValue = item.Value.Value;
                    camMachineAttrValue.Insert();
                }
            }
        }
        #endregion


        #region Attribute Funcions

        private void SetAttributeCheckValue(CAMMachineAttributeItem attribute, bool newValue)
        {
            // Booleans are stored as the strings "1" and "0".
            attribute.Value = (newValue == true) ? "1" : "0";
            attribute.Changed = true;
        }

        private bool GetAttributeCheckValue(CAMMachineAttributeItem attribute)
        {
            bool attributeValue = false;

            // Only the exact string "1" counts as true; "0", null or any other text reads as
            // false.
            if (string.Compare(attribute.Value, "1", true) == 0)
            {
                attributeValue = true;
            }

            return attributeValue;
        }

        /// <summary>
        /// Throws NotSupportedException unless the type argument is a FIELD_ID and the data is a
        /// machine item or a dynamic data entry. Both branches pass the ToolTip to Translate with
        /// an empty second argument; an object that implements both interfaces gets its text from
        /// the second branch.
        /// </summary>
        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            string value = string.Empty;

            if (!(type is FIELD_ID?) ||
                !(fields is ICAMMachineAttributeItem || fields is ICAMAttributeDynamicData))
            {
                throw new NotSupportedException();
            }

            if (fields is ICAMMachineAttributeItem)
            {
                ICAMMachineAttributeItem attribute = (ICAMMachineAttributeItem)fields;

                // The generic value is boxed to object first because T cannot be cast straight to
                // the enum.
                switch ((FIELD_ID)(object)type)
                {
                    case FIELD_ID.ATTRIBUTE:
                        value = this.Translate(attribute.ToolTip, "");
                        break;
                }
            }

            if (fields is ICAMAttributeDynamicData)
            {
                ICAMAttributeDynamicData attribute = (ICAMAttributeDynamicData)fields;

                switch ((FIELD_ID)(object)type)
                {
                    case FIELD_ID.ATTRIBUTE:
                        value = this.Translate(attribute.ToolTip, "");
                        break;
                }

            }


            return value;
        }

        private void SetAttributeStringValue(CAMMachineAttributeItem attribute, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.ATTRIBUTE:
                    attribute.Value = newValue;
                    attribute.Changed = true;
                    break;
            }
        }

        private string GetAttributeStringValue(CAMMachineAttributeItem attribute, FIELD_ID type)
        {
            string thisValue = string.Empty;
            switch (type)
            {
                case FIELD_ID.ATTRIBUTE:
                    thisValue = attribute.Value;
                    break;
            }

            return thisValue;
        }

        /// <summary>
        /// Stores the number when the chosen element has an Index, and otherwise its Key. Example:
        /// Index 3 stores "3", and Index -1 with Key "ABC" stores "ABC".
        /// </summary>
        private void SetAttributeCheckedComboBoxValue(CAMMachineAttributeItem attribute, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.ATTRIBUTE:
                    if (newValue.Index != -1)
                    {
                        attribute.Value = Convert.ToString(newValue.Index);
                    }
                    else
                    {
                        attribute.Value = newValue.Key;
                    }

                    attribute.Changed = true;
                    break;
            }
        }

        /// <summary>
        /// Returns an int when the stored value parses, the raw string when it does not, and -1
        /// when the value is null. Example: "3" returns 3, "ABC" returns "ABC" and null returns -1,
        /// so the combo can match either kind of element.
        /// </summary>
        private object GetAttributeCheckedComboBoxValue(CAMMachineAttributeItem attribute, FIELD_ID type)
        {
            int thisResult = -1;
            switch (type)
            {
                case FIELD_ID.ATTRIBUTE:
                    if (attribute.Value != null)
                    {
                        if (ViewModelBase.TryParseInvariantCulture(attribute.Value, out thisResult) == true)
                        {
                            return thisResult;
                        }
                        else
                        {
                            return attribute.Value;
                        }
                    }
                    break;
            }
            return thisResult;
        }

        /// <summary>
        /// Sets Checked and marks the item as changed, so toggling a checkbox alone is enough for
        /// GetDataChanged to report a change.
        /// </summary>
        private void SetAttributeCheckedValue(CAMMachineAttributeItem attribute, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.ATTRIBUTE:
                    attribute.Checked = newValue;
                    attribute.Changed = true;
                    break;
            }
        }

        private bool GetAttributeCheckedValue(CAMMachineAttributeItem attribute, FIELD_ID type)
        {
            bool thisResult = false;
            switch (type)
            {
                case FIELD_ID.ATTRIBUTE:
                    thisResult = attribute.Checked;
                    break;
            }
            return thisResult;
        }

        #endregion

        #region XMLArtikel

        /// <summary>
        /// Creates a new UI logic object on every call and loads "&lt;root&gt;\PXMUILogic.xml" into
        /// it.
        /// </summary>
        private void LoadPXMUILogicFile()
        {
            string xmlfile = string.Format("{0}\\PXMUILogic.xml", GetXMLRootPath());
            _uiLogic = new PXMUILogic();
            _uiLogic.LoadFromXml(xmlfile);

        }

        /// <summary>
        /// Returns the root path combined with the parameter file name that the UI logic gives for
        /// the machine class, or an empty string when there is no UI logic or no name.
        /// </summary>
        private string GetXMLFileName()
        {
            string result = string.Empty;

            if (_uiLogic != null)
            {
                string fileName = _uiLogic.GetMachienParamXMlFileName(_machineClass);
                if (string.IsNullOrEmpty(fileName) == false)
                {
                    result = Path.Combine(GetXMLRootPath(), fileName);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the hierarchical layout in a fixed order. It loads the UI logic and the article
        /// with errors hidden, copies the folder tree and clears the article's own tree with
        /// AllDelete. It then builds rows, each of which registers its parameter back into the
        /// article through AddParam. Only after that does it initialise the logic manager and run
        /// the logic once.
        /// </summary>
        private void FillMachineXMLLogicProperty()
        {
            DestroyProperties();
            LoadPXMUILogicFile();
            _xmlArticle = new XMLArticle(string.Empty);
            _xmlArticle.LogicManager.ShowError = false;
            string fileName = GetXMLFileName();
            if (string.IsNullOrEmpty(fileName) == false)
            {
                _xmlArticle.LoadFromXML(fileName);
            }

            XMLArticleFolderTree xmlTree = new XMLArticleFolderTree();
            xmlTree.CopyFrom(_xmlArticle.ArticleTree, string.Empty);
            _xmlArticle.ArticleTree.AllDelete();

            // The entries are built before the tree walk so that the walk can claim each one by
            // attribute name.
            Dictionary<string, CAMAttributeDynamicData> dynamicDataList = LoadAndFillDynamicFieldsList();

            if (xmlTree != null && xmlTree.TreeList != null &&
                xmlTree.TreeList.NodeList != null && xmlTree.TreeList.NodeList.Count > 0)
            {
                // Only the first root node of the copied tree is walked.
                CreateHierarchicalXMLTree(this.Properties, xmlTree.TreeList.NodeList[0] as XMLArticleFolderTree, dynamicDataList, _xmlArticle);
            }

            // Entries the tree walk did not claim are still shown, added after the tree at the top
            // level.
            if (dynamicDataList.Count > 0)
            {
                foreach (KeyValuePair<string, CAMAttributeDynamicData> item in dynamicDataList)
                {
                    CAMAttributeDynamicData dynamicData = item.Value;
                    InsertDynamicDataIntoGroupProperty(this.Properties, dynamicData, _xmlArticle);
                }
            }

            // The logic manager is initialised only after every row has added its parameter, and
            // the direct call then runs the logic once to set the initial values shown in the
            // rows.
            _xmlArticle.InitialiseLogicManager();
            OnXMLDynamicValueChange(null, null);
        }


        /// <summary>
        /// Walks a folder recursively. Each folder or group adds a group row with a translated
        /// label and recurses into its children. Each parameter whose name matches an entry inserts
        /// that entry's row into the current group and removes the entry, so it is placed only
        /// once. Other parameter types and names without an entry add nothing.
        /// </summary>
        private void CreateHierarchicalXMLTree(ObservableCollection<BasePropertyViewModel> groupProperty, XMLArticleFolderTree xmlFolder, Dictionary<string, CAMAttributeDynamicData> dynamicDataList, XMLArticle xmlArticle)
        {
            XMLArticleProperty article;
            GroupPropertyViewModel _groupProperty = null;
            if (xmlFolder != null)
            {
                for (int i = 0; i < xmlFolder.GetCount(); i++)
                {
                    article = xmlFolder.GetProperty(i);

                    if (article != null)
                    {
                        switch (article.Typ)
                        {
                            case PARAMETER_TYPE.PT_FOLDER:
                            case PARAMETER_TYPE.PT_GROUP:
                                _groupProperty = new GroupPropertyViewModel();
                                _groupProperty.Label = this.Translate(article.MsgNum, article.Label);
                                groupProperty.Add(_groupProperty);

                                CreateHierarchicalXMLTree(_groupProperty.Properties, article as XMLArticleFolderTree, dynamicDataList, xmlArticle);
                                break;
                            case PARAMETER_TYPE.PT_NUM_PARAMETER:
                            case PARAMETER_TYPE.PT_COMBOBOX:
                            case PARAMETER_TYPE.PT_CHECKBOX_PARAMETER:
                            case PARAMETER_TYPE.PT_TEXTBLOCK:
                                CAMAttributeDynamicData item = null;
                                if (dynamicDataList.TryGetValue(article.Name.ToString(), out item) == true)
                                {
                                    InsertDynamicDataIntoGroupProperty(groupProperty, item, xmlArticle);
                                    dynamicDataList.Remove(article.Name.ToString());
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates one entry per visible item, keyed by attribute name and linked back to the item
        /// through Data, and skips a name already present. For DataType 4 it also loads the
        /// choices, giving numeric values both an Index and a matching Key ("3" gives Index 3 and
        /// Key "3") and attaching each choice's Picture as Data.
        /// </summary>
        private Dictionary<string, CAMAttributeDynamicData> LoadAndFillDynamicFieldsList()
        {
            Dictionary<string, CAMAttributeDynamicData> dynamicDataList = new Dictionary<string, CAMAttributeDynamicData>();
            ICAMMachineAttributeItem elem;
            CAMAttributeDynamicData dynamicData;
            foreach (KeyValuePair<string, ICAMMachineAttributeItem> item in _machineAttributes)
            {
                elem = item.Value;
                if (elem.IsVisible == true  && dynamicDataList.TryGetValue(elem.Name.ToString(), out dynamicData) == false)
                {
                    dynamicData = new CAMAttributeDynamicData();
                    dynamicData.Attribute = elem.Name.ToString();
                    dynamicData.MsgNum = elem.MsgNumber;
                    dynamicData.Value = elem.Value;
                    dynamicData.DataType = elem.DataType;
                    dynamicData.Data = elem;

                    if (elem.DataType == 4)  //Check-/Auswahlfeld
                    {
                        ICamDlMachineAttrValueTransCollection comboBoxList = new CamDlMachineAttrValueTransCollection(_sqlConnect, elem.Name.ToString());

                        DataListElement newElem = null;

                        foreach (ICamDlMachineAttrValueTrans item1 in comboBoxList.GetimosDataCollection())
                        {
                            newElem = new DataListElement();
                            newElem.Name = this.Translate(item1.MsgNum, item1.AttrValue.ToString());

                            int result = 0;
                            if (ViewModelBase.TryParseInvariantCulture(item1.AttrValue, out result) == true)
                            {
                                newElem.Index = result;
                                newElem.Key = result.ToString();
                            }
                            else
                            {

                                newElem.Index = -1;
                                newElem.Key = item1.AttrValue;
                            }
                            newElem.Data = item1.Picture;
                            dynamicData.ListItems.Add(newElem);
                        }
                    }

                    dynamicDataList.Add(elem.Name.ToString(), dynamicData);
                }
            }

            return dynamicDataList;
        }


        /// <summary>
        /// Recurses into group rows, refreshes every row that supports it and copies each dynamic
        /// entry's Value back into its machine item, which is where SaveAs reads it. RefreshImage2
        /// runs at the end of every call, so once for each group level visited.
        /// </summary>
        private void RefreshDynamicFields(ObservableCollection<BasePropertyViewModel> group)
        {
            foreach (BasePropertyViewModel item in group)
            {
                if (item is GroupPropertyViewModel == true)
                {
                    RefreshDynamicFields((item as GroupPropertyViewModel).Properties);
                }
                else
                {
                    if (item is IXMlDynamicFieldRefresh == true)
                    {
                        IXMlDynamicFieldRefresh refreshField = item as IXMlDynamicFieldRefresh;
                        refreshField.Refresh();
                    }

                    if(item.ImosData is ICAMAttributeDynamicData)
                    {
                        ICAMAttributeDynamicData dynamicData = item.ImosData as ICAMAttributeDynamicData;
                        if (dynamicData.Data != null)
                        {
                            if(dynamicData.Data is ICAMMachineAttributeItem)
                            {
                                (dynamicData.Data as ICAMMachineAttributeItem).Value = dynamicData.Value;
                            }
                        }
                    }
                }
            }
            RefreshImage2();
        }

        /// <summary>
        /// Marks the article tree as changed and runs the logic with error display switched on only
        /// during the run. It then refreshes the rows, so that the rows and items pick up the
        /// values left after the logic has run.
        /// </summary>
        private void OnXMLDynamicValueChange(object sender, EventArgs e)
        {
            if (_xmlArticle != null)
            {
                _xmlArticle.ArticleTree.Changed = true;
                _xmlArticle.LogicManager.ShowError = true;
                _xmlArticle.LogicManager.Run();
                _xmlArticle.LogicManager.ShowError = false;
                RefreshDynamicFields(this.Properties);
            }
        }

        /// <summary>
        /// Does nothing when the target collection or the entry is null. DataType 1 gives a
        /// check-check row, 4 or 157 a combo row, and any other type a text row. Each row registers
        /// its XML parameter in the article, reruns the logic on every value change and binds its
        /// checkbox to the Checked flag of the machine item held in the entry's Data, so the
        /// checked state lives on the item that SaveAs reads.
        /// </summary>
        private void InsertDynamicDataIntoGroupProperty(ObservableCollection<BasePropertyViewModel> groupProperty, CAMAttributeDynamicData dynamicData, XMLArticle xmlArticle)
        {
            if (groupProperty == null)
            {
                return;
            }
            if (dynamicData == null)
            {
                return;
            }

            switch (dynamicData.DataType)
            {
                case 1: //Check-/Text-Textfeld
                    XMLDynamicCheckCheckBoxPropertyViewModel newCheckCheckBox = new XMLDynamicCheckCheckBoxPropertyViewModel(dynamicData);
                    if (xmlArticle != null)
                    {
                        xmlArticle.ArticleTree.TreeList.AddParam(newCheckCheckBox.XmlProperty);

                    }
                    newCheckCheckBox.OnValueChange += new EventHandler(OnXMLDynamicValueChange);

                    newCheckCheckBox.FieldTextFunc = (modelObject) => this.GetFieldText(modelObject, FIELD_ID.ATTRIBUTE);
                    newCheckCheckBox.SetCheckedFunc = (data, newValue) =>
                    {
                        SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    };


                    newCheckCheckBox.GetCheckedFunc =
                                        data =>
                                        {
                                            return GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                                        };

                    groupProperty.Add(newCheckCheckBox);
                    break;
                case 4:
                case 157:
                    XMLDynamicCheckComboboxPropertyViewModel newCheckComboBox = new XMLDynamicCheckComboboxPropertyViewModel(dynamicData);
                    if (xmlArticle != null)
                    {
                        xmlArticle.ArticleTree.TreeList.AddParam(newCheckComboBox.XmlProperty);

                    }
                    newCheckComboBox.OnValueChange += new EventHandler(OnXMLDynamicValueChange);

                    newCheckComboBox.FieldTextFunc = (modelObject) => this.GetFieldText(modelObject, FIELD_ID.ATTRIBUTE);
                    newCheckComboBox.SetCheckedFunc = (data, newValue) =>
                    {
                        SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    };


                    newCheckComboBox.GetCheckedFunc =
                                        data =>
                                        {
                                            return GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                                        };

                    groupProperty.Add(newCheckComboBox);
                    break;
                default:
                    XMLDynamicCheckTextBoxPropertyViewModel newCheckTextBox = new XMLDynamicCheckTextBoxPropertyViewModel(dynamicData);
                    if (xmlArticle != null)
                    {
                        xmlArticle.ArticleTree.TreeList.AddParam(newCheckTextBox.XmlProperty);

                    }
                    newCheckTextBox.OnValueChange += new EventHandler(OnXMLDynamicValueChange);

                    newCheckTextBox.FieldTextFunc = (modelObject) => this.GetFieldText(modelObject, FIELD_ID.ATTRIBUTE);
                    newCheckTextBox.SetCheckedFunc = (data, newValue) =>
                    {
                        SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE, newValue);
                    };


                    newCheckTextBox.GetCheckedFunc =
                                        data =>
                                        {
                                            return GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMMachineAttributeItem, FIELD_ID.ATTRIBUTE);
                                        };

                    groupProperty.Add(newCheckTextBox);
                    break;

            }
        }
        #endregion


    }
}
