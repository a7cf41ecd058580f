/*
 * Loads one CAM tool type record by name, edits it in a property grid and writes it back with its
 * attribute values. FillPropertyGrid reads the record and builds _toolAttrList from every known
 * attribute name, marking the ones with stored values as checked. CreateProperies then builds a
 * default-settings group and an attribute group. The attribute group is laid out from an XML file
 * named in PXMUILogic.xml; attributes the XML does not place are appended at its top level. Each
 * change to a dynamic field reruns the XML logic manager and copies field values back into
 * _toolAttrList, which Save and SaveAs persist.
 */
using HelperClassen.XML_Article;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachining;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;
using static ElementManagerControl.ViewModel.ContentBaseItemViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	/// <summary>
	/// View model for a single tool type, holding the loaded record, its XML article and the
	/// attribute list it inherits from CAMToolAttributes.
	/// </summary>
	public class CAMToolTypePropertyGridViewModel : CAMToolAttributes
	{
		string _toolTypeName = string.Empty;

		/// <summary>
		/// Created on the first load and reused by later FillPropertyGrid calls, which read the
		/// next record into the same object.
		/// </summary>
		protected CamDlToolType _toolType = null;
		/// <summary>
		/// Assigned only if the service locator has an IimosDataList registered;
		/// FillDefaultSettings uses it for the tool category list.
		/// </summary>
		IimosDataList _dataList = null;
		private PXMUILogic _uiLogic = null;
		/// <summary>
		/// Rebuilt on each FillAttributesGroup call; while it is still null,
		/// OnXMLDynamicValueChange does nothing.
		/// </summary>
		private XMLArticle _xmlArticle = null;

		/// <summary>
		/// Tells the generic getter and setter helpers which field to read or write; ATTRIBUTE is
		/// used only to fetch field text for dynamic fields.
		/// </summary>
		private enum TOOLTYPE_FIELD_ID
		{
			TEXT = 0,
			TOOL_GEOMETRY = 1,
			ATTRIBUTE = 2,
		}

		public CAMToolTypePropertyGridViewModel()
		{
			ServiceLocator.TryResolve<IimosDataList>(out _dataList);
			Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_PXM_TOOLTYPES);
		}

		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}

		/// <summary>
		/// The order matters: the record must be loaded before its name is read, and the attribute
		/// list must be filled before CreateProperies builds the attribute group from it.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			// Bild löschen
			Image2 = null;

			LoadToolTypeData(name);

			Name = _toolType.Name;
			// The name field's length limit comes from the database column size of NAME.
			NameMaxLength = _toolType.GetFieldInfo("NAME").ColumnSize;
			_toolTypeName = _toolType.Name;

			// Liste mit den Attribute generieren
			FillAttributesList(Name);

			// Propertygrid aufbauen
			CreateProperies();
		}

		/// <summary>
		/// Builds both groups into a new collection and then replaces Properties, raising change
		/// notifications so the grid rebinds to it.
		/// </summary>
		public void CreateProperies()
		{
			var observableCategory = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel defPropertiesGroup = FillDefaultSettings();
			defPropertiesGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
			observableCategory.Add(defPropertiesGroup);
			GroupPropertyViewModel attributeGroup = new GroupPropertyViewModel();
			attributeGroup.Label = this.Translate(10262, "Merkmale");
			attributeGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
			attributeGroup.IsExpanded = true;
			FillAttributesGroup(attributeGroup);
			observableCategory.Add(attributeGroup);

			// Variablen löschen
			DestroyProperties();

			Properties = observableCategory;
			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => PropertyGridVisible);
		}

		/// <summary>
		/// Holds the description text box and the tool category combo box. Both route their get and
		/// set calls through the enum-based helpers below, and an empty row is added after them.
		/// </summary>
		public GroupPropertyViewModel FillDefaultSettings()
		{
			GroupPropertyViewModel group = new GroupPropertyViewModel() { Label = this.Translate(19713, "Grundeinstellungen"), Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA), };
			// Beschreibung
			TextBoxPropertyViewModel textProperty = GetTextBoxProperty(this.Translate(1220, "Beschreibung"), _toolType, mat => GetStringValue(mat as ICamDlToolType, TOOLTYPE_FIELD_ID.TEXT), (mat, newValue) => SetStringValue(mat as ICamDlToolType, TOOLTYPE_FIELD_ID.TEXT, newValue));
			group.Properties.Add(textProperty);
			//Werkzeugkategorie
			ComboBoxPropertyViewModel category = GetComboBoxProperty(this.Translate(11669, "Werkzeugkategorie"), _toolType, _dataList.GetList(IMOSDATALIST_TYPE.TOOLGEOMETRY_LIST), imos => GetComboBoxValue(imos as ICamDlToolType, TOOLTYPE_FIELD_ID.TOOL_GEOMETRY), (imos, newValue) => SetComboBoxValue(imos as ICamDlToolType, TOOLTYPE_FIELD_ID.TOOL_GEOMETRY, newValue as DataListElement));
			group.Properties.Add(category);

			group.Properties.Add(new EmptyPropertyViewModel());
			return group;
		}

		/// <summary>
		/// Liefert den Status des aktivierten Elements
		/// </summary>
		public StatusFlags GetStatus()
		{
			// A loaded tool type with its Sys flag set is reported as write-protected; with no
			// tool type loaded the result is NONE.
			StatusFlags flags = StatusFlags.NONE;
			if (_toolType != null)
			{
				if (_toolType.Sys)
					flags |= StatusFlags.DATA_WRITE_PROTECTED;
			}
			return flags;
		}

		/// <summary>
		/// Updates the record under its current name, then rewrites its attribute rows under the
		/// same name.
		/// </summary>
		public void Save()
		{
			if (_toolType != null)
			{
				// toolType speichern
				_toolType.Update();
				AllSaveAs(_toolType.Name);
			}
		}

		/// <summary>
		/// Renames the loaded object and inserts it as a new record. The attribute rows are written
		/// under newName even when no tool type is loaded.
		/// </summary>
		public void SaveAs(string newName)
		{
			if (_toolType != null)
			{
				// toolType speichern unter neuem Namen
				_toolType.Name = newName;
				_toolType.Insert();
			}
			AllSaveAs(newName);
		}

		/// <summary>
		/// Deletes the tool type row, then every attribute value stored under that name; the result
		/// is always true.
		/// </summary>
		public bool DeleteAll(string toolTypeName)
		{
			// Werkzeugtype löschen
			CamDlToolType.Delete(_sqlConnect, toolTypeName, false);
			// Attribute löschen
			CamDlToolTypeAttrValueCollection list = new CamDlToolTypeAttrValueCollection(_sqlConnect, toolTypeName);
			list.DeleteAll();

			return true;
		}

		public override ImosDataBase GetMainDataBaseItem()
		{
			return _toolType;
		}

		/// <summary>
		/// Reads the record whose NAME equals name into the existing object.
		/// </summary>
		protected virtual void LoadToolTypeData(string name)
		{
			if (_toolType == null)
				_toolType = new CamDlToolType(_sqlConnect);
			WhereTemplate where = new WhereTemplate() { ID = "NAME", Value = name };
			_toolType.Read(where);
		}

		/// <summary>
		/// Replaces the attribute rows for newName by deleting all of them and inserting one row
		/// per checked attribute. A single row object is reused, with Name and Value reset before
		/// each Insert. For example, three attributes with two checked give two rows. A null value
		/// is stored as an empty string and is also written back into the element.
		/// </summary>
		private void AllSaveAs(string newName)
		{
			// alle Attributes erstmal löschen
			CamDlToolTypeAttrValueCollection allAttributes = new CamDlToolTypeAttrValueCollection(_sqlConnect, newName);
			allAttributes.DeleteAll();
			// nun Struktur für das insert neuer Attribute
			CamDlToolTypeAttrValue newAttribute = new CamDlToolTypeAttrValue(_sqlConnect);
			newAttribute.ReadEmptyFields();
			// Toolnamen für das neue Attribute setzen
			newAttribute.ToolType = newName;

			foreach (KeyValuePair<string, CAMBaseToolDataElem> item in _toolAttrList)
			{
				if ((item.Value != null) && item.Value.Checked)
				{
					// nur abgehakte Attribute speichern
					newAttribute.Name = item.Value.Name;
					//Prüfen ob NULL
					if (item.Value.Value == null )
					{
						item.Value.Value = string.Empty;
					}

					newAttribute.Value = item.Value.Value;
					newAttribute.Insert();
				}
			}
		}
		/// <summary>
		/// Works in two passes. The first adds every attribute name as unchecked with no value. The
		/// second copies stored values onto matching names and checks them. Stored values whose
		/// name is not in the name collection are ignored.
		/// </summary>
		private void FillAttributesList(string name)
		{
			_toolAttrList.Clear();
            CAMBaseToolDataElem attribute;
			CamDlToolAttrNameCollection attrNames = new CamDlToolAttrNameCollection(_sqlConnect);
			foreach (ICamDlToolAttrName atthead in attrNames.GetimosDataCollection())
			{
				attribute = new CAMBaseToolDataElem()
				{
					Name = atthead.Name,
					MsgNumber = atthead.MsgNum,
					DataType = atthead.Datatype,
					Checked = false,
					CheckedVisible = true,
				};
				_toolAttrList.Add(attribute.Name, attribute);
			}
			CamDlToolTypeAttrValueCollection tooltypeValues = new CamDlToolTypeAttrValueCollection(_sqlConnect, name);
			foreach (ICamDlToolTypeAttrValue dbattribute in tooltypeValues.GetimosDataCollection())
			{
				if (_toolAttrList.TryGetValue(dbattribute.Name, out attribute))
				{
					attribute.Value = dbattribute.Value;
					attribute.Checked = true;
				}
			}
		}

		/// <summary>
		/// Any id other than TEXT yields an empty string.
		/// </summary>
		private string GetStringValue(ICamDlToolType toolType, TOOLTYPE_FIELD_ID type)
		{
			string ret = String.Empty;
			switch (type)
			{
				case TOOLTYPE_FIELD_ID.TEXT:
					{
						ret = toolType.Text;
						break;
					}
			}

			return ret;
		}

		/// <summary>
		/// Any id other than TOOL_GEOMETRY yields 0.
		/// </summary>
		private int GetComboBoxValue(ICamDlToolType toolType, TOOLTYPE_FIELD_ID type)
		{
			int ret = 0;
			switch (type)
			{
				case TOOLTYPE_FIELD_ID.TOOL_GEOMETRY:
					{
						ret = toolType.Geometry;
						break;
					}
			}

			return ret;
		}

		/// <summary>
		/// Writes only the TEXT field; other ids leave the tool type unchanged.
		/// </summary>
		private void SetStringValue(ICamDlToolType toolType, TOOLTYPE_FIELD_ID type, string newValue)
		{
			switch (type)
			{
				case TOOLTYPE_FIELD_ID.TEXT:
					{
						toolType.Text = newValue;
						break;
					}
			}
		}

		private void SetComboBoxValue(ICamDlToolType armType, TOOLTYPE_FIELD_ID type, DataListElement newValue)
		{
			switch (type)
			{
				case TOOLTYPE_FIELD_ID.TOOL_GEOMETRY:
					{
						// The geometry is stored as the chosen list element's Index.
						armType.Geometry = newValue.Index;
						break;
					}
			}
		}

		/// <summary>
		/// Returns an empty string when no IimosAPIInterface is registered. BIN is appended only
		/// when the IMOS setting lookup returns a positive result.
		/// </summary>
		string GetXMLRootPath()
		{
			string path = string.Empty;

			if (ServiceLocator.TryResolve(out IimosAPIInterface imosApi))
				if (imosApi.GetImosEnvSetting("IMOS", out path) > 0)
					path = Path.Combine(path, "BIN");

			return path;
		}

		void LoadPXMUILogicFile()
		{
			// The file name is appended to the root with a backslash, so an empty root gives a
			// path that starts with the separator.
			string xmlPath = $"{GetXMLRootPath()}\\PXMUILogic.xml";
			_uiLogic = new PXMUILogic();
			_uiLogic.LoadFromXml(xmlPath);
		}

		/// <summary>
		/// Returns an empty string when the UI logic is not loaded or names no tool type XML, and
		/// the caller then skips loading the XML.
		/// </summary>
		string GetXMLFileName()
		{
			string fileName = string.Empty;
			if (_uiLogic != null)
			{
				string toolTypeFileName = _uiLogic.GetToolTypeXMLFileName();
				if (!string.IsNullOrEmpty(toolTypeFileName))
					fileName = Path.Combine(GetXMLRootPath(), toolTypeFileName);
			}

			return fileName;
		}

		/// <summary>
		/// Rebuilds the attribute group from scratch, reloading both the UI logic file and the tool
		/// type XML each time it is called.
		/// </summary>
		protected override void FillAttributesGroup(GroupPropertyViewModel group)
		{
			group.DestroyProperties(true);

			// UILogiv für Werkzeugart einlesen
			LoadPXMUILogicFile();

			// und XML für Werkzeugart einlesen
			_xmlArticle = new XMLArticle(string.Empty);
			// Fehlermeldungen bei diesem XML am LogikManager ausschalten!
			_xmlArticle.LogicManager.ShowError = false;

			string fileName = GetXMLFileName();
			if (!string.IsNullOrEmpty(fileName))
				_xmlArticle.LoadFromXML(fileName);

			// Liste ohne Platzhalter im oberen Teil (CamDlToolTypeAttrValue) aufbauen
			var allItems = new XMLArticleFolderTree();
			// The loaded tree is copied aside and the article tree is emptied. After that, the
			// tree holds only the parameters that InsertDynamicDataIntoGroupProperty adds with
			// AddParam, one per field shown.
			allItems.CopyFrom(_xmlArticle.ArticleTree, String.Empty);
			_xmlArticle.ArticleTree.AllDelete();

			// Diese Liste mit den dynamischen Erweiterungen der Attributliste stimmt nun mit der in den XML noch nicht überein
			Dictionary<string, CAMAttributeDynamicData> dynamicDataList = LoadAndFillDynamicFieldsList();

			if (allItems != null)
			{
				// Only the first node of the copied tree list is walked, as the root folder.
				if ((allItems.TreeList != null) && (allItems.TreeList.NodeList != null) && (allItems.TreeList.NodeList.Count > 0))
					CreateHierarchicalXMLTree(group.Properties, allItems.TreeList.NodeList[0] as XMLArticleFolderTree, dynamicDataList, _xmlArticle);
			}

			// Attributes left in dynamicDataList were not placed by the XML tree; they are
			// appended at the top level of the attribute group. The logic manager is initialised
			// and the rules run in every case.
			if (dynamicDataList.Count > 0)
			{
				foreach (var dynamicData in dynamicDataList)
				{
					CAMAttributeDynamicData camdyndata = dynamicData.Value;
					InsertDynamicDataIntoGroupProperty(group.Properties, camdyndata, _xmlArticle);
				}
			}

			// Runs after every field has added its XML parameter, so the logic manager is
			// initialised with the full set.
			_xmlArticle.InitialiseLogicManager();

			// XML-Regeln ausführen
			Application.Current.Dispatcher.BeginInvoke(new Action(() => OnXMLDynamicValueChange(null, null)));
		}

		/// <summary>
		/// Recursively turns XML folders and groups into nested groups, including empty ones. Each
		/// of the four parameter node types shows an attribute only if one has the node's name.
		/// Because placed attributes are removed from the list, a name that appears twice in the
		/// XML is shown once. The kind of field is chosen by the attribute's DataType, not by the
		/// XML node type.
		/// </summary>
		private void CreateHierarchicalXMLTree(ObservableCollection<BasePropertyViewModel> groupProperty, XMLArticleFolderTree xmlFolder, Dictionary<string, CAMAttributeDynamicData> dynamicDataList, XMLArticle xmlArticle)
		{
			XMLArticleProperty xmlParam;
			GroupPropertyViewModel newFolder = null;
			if (xmlFolder != null)
			{
				// alle Elemente im Folder durchgehen
				for (int i = 0; i < xmlFolder.GetCount(); i++)
				{
					xmlParam = xmlFolder.GetProperty(i);

					if (xmlParam != null)
					{
						switch (xmlParam.Typ)
						{
							case PARAMETER_TYPE.PT_FOLDER:
							case PARAMETER_TYPE.PT_GROUP:
								{
									newFolder = new GroupPropertyViewModel();
									newFolder.Label = this.Translate(xmlParam.MsgNum, xmlParam.Label);
									groupProperty.Add(newFolder);
									CreateHierarchicalXMLTree(newFolder.Properties, xmlParam as XMLArticleFolderTree, dynamicDataList, xmlArticle);
									continue;
								}
							case PARAMETER_TYPE.PT_NUM_PARAMETER:
							case PARAMETER_TYPE.PT_COMBOBOX:
							case PARAMETER_TYPE.PT_CHECKBOX_PARAMETER:
							case PARAMETER_TYPE.PT_TEXTBLOCK:
								{
									CAMAttributeDynamicData dynamicData = null;
									if (dynamicDataList.TryGetValue(xmlParam.Name, out dynamicData))
									{
										InsertDynamicDataIntoGroupProperty(groupProperty, dynamicData, xmlArticle);
										dynamicDataList.Remove(xmlParam.Name);
									}
									break;
								}
							default:
								continue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds one dynamic-data entry per attribute, keyed by name, skipping a name that is
		/// already present. For combo box types, list items are loaded whose Key is the stored
		/// value and whose text is translated by MsgNum, with the value itself as the fallback
		/// text.
		/// </summary>
		private Dictionary<string, CAMAttributeDynamicData> LoadAndFillDynamicFieldsList()
		{
			Dictionary<string, CAMAttributeDynamicData> ret = new Dictionary<string, CAMAttributeDynamicData>();
			CAMAttributeDynamicData camData = null;

			foreach (KeyValuePair<string, CAMBaseToolDataElem> item in _toolAttrList)
			{
				ICAMBaseToolDataElem attr = item.Value as ICAMBaseToolDataElem;
				// Datenklasse für dynamische Felder erstellen
				if (!ret.TryGetValue(attr.Name, out camData))
				{
					camData = new CAMAttributeDynamicData();
					camData.Attribute = attr.Name;
					camData.MsgNum = attr.MsgNumber;
					camData.Value = attr.Value;
					camData.DataType = attr.DataType;
					camData.Data = attr;
					if ((attr.DataType == (int)PARAMETER_TYPE.PT_COMBOBOX) || (attr.DataType == (int)PARAMETER_TYPE.PT_CHECKBOX_COMBOBOX))
					{
						CamDlToolAttrValueTransCollection listItems = new CamDlToolAttrValueTransCollection(_sqlConnect, attr.Name);
						foreach (ICamDlToolAttrValueTrans item2 in listItems.GetimosDataCollection())
						{
							DataListElement element = new DataListElement();
							element.Name = this.Translate(item2.MsgNum, item2.Value.ToString());
							element.Key = item2.Value;
							camData.ListItems.Add(element);
						}
					}
					ret.Add(attr.Name, camData);
				}
			}

			return ret;
		}

		/// <summary>
		/// Walks nested groups recursively, refreshing each dynamic field and copying its current
		/// value into the attribute element so that AllSaveAs saves it. RefreshImage2 runs after
		/// each collection, nested ones included.
		/// </summary>
		private void RefreshDynamicFields(ObservableCollection<BasePropertyViewModel> group)
		{
			foreach (BasePropertyViewModel element in group)
			{
				if (element is GroupPropertyViewModel)
					RefreshDynamicFields((element as GroupPropertyViewModel).Properties);
				else
				{
					if (element is IXMlDynamicFieldRefresh)
						(element as IXMlDynamicFieldRefresh).Refresh();

					if (element.ImosData is ICAMAttributeDynamicData)
					{
						ICAMAttributeDynamicData attributeData = element.ImosData as ICAMAttributeDynamicData;
						if ((attributeData.Data != null) && (attributeData.Data is ICAMBaseToolDataElem))
						{
							(attributeData.Data as ICAMBaseToolDataElem).Value = attributeData.Value;
						}
					}
				}
			}

			RefreshImage2();
		}

		/// <summary>
		/// Marks the tree changed and runs the XML rules. Errors are shown only during Run, then
		/// suppressed again, and the whole grid is refreshed afterwards. FillAttributesGroup also
		/// calls this with null arguments for the initial run.
		/// </summary>
		private void OnXMLDynamicValueChange(object sender, EventArgs e)
		{
			if (_xmlArticle != null)
			{
				_xmlArticle.ArticleTree.Changed = true;
				_xmlArticle.LogicManager.ShowError = true;
				_xmlArticle.LogicManager.Run();
				_xmlArticle.LogicManager.ShowError = false;

				RefreshDynamicFields(Properties);
			}
		}

		/// <summary>
		/// Picks the field kind from the attribute's DataType, with a text box for any type not
		/// listed. Each field registers its XmlProperty in the article tree when one is given and
		/// triggers the rule run on change. It also reads and writes its checked state through the
		/// attribute element that the dynamic data wraps.
		/// </summary>
		private void InsertDynamicDataIntoGroupProperty(ObservableCollection<BasePropertyViewModel> groupProperty, CAMAttributeDynamicData dynamicData, XMLArticle xmlArticle)
		{
			if (groupProperty == null)
				return;

			if (dynamicData == null)
				return;

			switch ((PARAMETER_TYPE)dynamicData.DataType)
			{
				case PARAMETER_TYPE.PT_CHECKBOX_PARAMETER:
					XMLDynamicCheckCheckBoxPropertyViewModel checkCheckBox = new XMLDynamicCheckCheckBoxPropertyViewModel(dynamicData);
					if (xmlArticle != null)
						xmlArticle.ArticleTree.TreeList.AddParam(checkCheckBox.XmlProperty);
					checkCheckBox.OnValueChange += OnXMLDynamicValueChange;
					checkCheckBox.FieldTextFunc = modelObject => GetFieldText(modelObject, TOOLTYPE_FIELD_ID.ATTRIBUTE);
					checkCheckBox.SetCheckedFunc = (data, newValue) => SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE, newValue);
					checkCheckBox.GetCheckedFunc = data => GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE);
					groupProperty.Add(checkCheckBox);
					break;
				case PARAMETER_TYPE.PT_CHECK_NUM_PARAMETER:
					XMLDynamicCheckNumTextBoxPropertyViewModel checkNum = new XMLDynamicCheckNumTextBoxPropertyViewModel(dynamicData);
					if (xmlArticle != null)
						xmlArticle.ArticleTree.TreeList.AddParam(checkNum.XmlProperty);
					checkNum.OnValueChange += OnXMLDynamicValueChange;
					(checkNum as BasePropertyViewModel).FieldTextFunc = modelObject => GetFieldText(modelObject, TOOLTYPE_FIELD_ID.ATTRIBUTE);
					checkNum.SetCheckedFunc = (data, newValue) => SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE, newValue);
					checkNum.GetCheckedFunc = data => GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE);
					// Check-number fields convert their input as floating-point numbers.
					checkNum.ConversionType = NumBasePropertyViewModel.CONV_TYPE.FLOAT;
					groupProperty.Add(checkNum);
					break;
				case PARAMETER_TYPE.PT_COMBOBOX:
				case PARAMETER_TYPE.PT_CHECKBOX_COMBOBOX:
					XMLDynamicCheckComboboxPropertyViewModel combobox = new XMLDynamicCheckComboboxPropertyViewModel(dynamicData);
					if (xmlArticle != null)
						xmlArticle.ArticleTree.TreeList.AddParam(combobox.XmlProperty);
					combobox.OnValueChange += OnXMLDynamicValueChange;
					combobox.FieldTextFunc = modelObject => GetFieldText(modelObject, TOOLTYPE_FIELD_ID.ATTRIBUTE);
					combobox.SetCheckedFunc = (data, newValue) => SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE, newValue);
					combobox.GetCheckedFunc = data => GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE);
					groupProperty.Add(combobox);
					break;
				default:
					XMLDynamicCheckTextBoxPropertyViewModel textbox = new XMLDynamicCheckTextBoxPropertyViewModel(dynamicData);
					if (xmlArticle != null)
						xmlArticle.ArticleTree.TreeList.AddParam(textbox.XmlProperty);
					textbox.OnValueChange += OnXMLDynamicValueChange;
					textbox.FieldTextFunc = modelObject => GetFieldText(modelObject, TOOLTYPE_FIELD_ID.ATTRIBUTE);
					textbox.SetCheckedFunc = (data, newValue) => SetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE, newValue);
					textbox.GetCheckedFunc = data => GetAttributeCheckedValue((data as CAMAttributeDynamicData).Data as CAMBaseToolDataElem, FIELD_ID.ATTRIBUTE);
					groupProperty.Add(textbox);
					break;
			}
		}
	}
}
