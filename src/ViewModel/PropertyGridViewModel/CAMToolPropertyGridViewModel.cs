using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.ContentBaseItemViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	/// <summary>
	/// Page of a tool: its description, its tool type and the values of the attributes that the
	/// tool type uses. A value the tool has not stored shows the tool type's value.
	/// </summary>
	public class CAMToolPropertyGridViewModel : CAMToolAttributes
	{
		protected CamDlTool _tool = null;
		private GroupPropertyViewModel _attributeGroup = null;

		private enum TOOL_FIELD_ID
		{
			TEXT = 0,
			TOOL_TYPE = 1,
		}

		public CAMToolPropertyGridViewModel()
		{
			Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_TOOL_16);
		}

		public override void FillPropertyGrid(string name)
		{
			Image2 = null;

			LoadToolData(name);

			Name = _tool.Name;
			NameMaxLength = _tool.GetFieldInfo("NAME").ColumnSize;

			FillAttributesList(_tool.ToolType, Name);

			CreateProperies();
		}

		public void CreateProperies()
		{
			var observableCategory = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel defPropertiesGroup = new GroupPropertyViewModel() { Label = this.Translate(19713, "Grundeinstellungen"), IsExpanded = true };
			defPropertiesGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
			// Beschreibung
			defPropertiesGroup.Properties.Add(CreateTextBox(1220, "Beschreibung", TOOL_FIELD_ID.TEXT, _tool));
			// Werkzeugtyp
			defPropertiesGroup.Properties.Add(CreateStringComboBox(0, "Werkzeugtyp", TOOL_FIELD_ID.TOOL_TYPE, _tool, new CamDlToolTypeCollection(_sqlConnect).GetToolTypeNameList()));
			observableCategory.Add(defPropertiesGroup);

			_attributeGroup = new GroupPropertyViewModel();
			_attributeGroup.Label = this.Translate(10262, "Merkmale");
			_attributeGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
			_attributeGroup.IsExpanded = true;
			FillAttributesGroup(_attributeGroup);
			observableCategory.Add(_attributeGroup);

			DestroyProperties();

			Properties = observableCategory;
			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => PropertyGridVisible);
		}

		/// <summary>
		/// Liefert den Status des aktivierten Elements
		/// </summary>
		public StatusFlags GetStatus()
		{
			StatusFlags flags = StatusFlags.NONE;
			if (_tool != null && _tool.Sys)
				flags |= StatusFlags.DATA_WRITE_PROTECTED;
			return flags;
		}

		public void Save()
		{
			if (_tool != null)
			{
				_tool.Update();
				SaveAttributes(_tool.Name);
			}
			SetChange(false);
		}

		public void SaveAs(string newName)
		{
			if (_tool != null)
			{
				_tool.Name = newName;
				_tool.Insert();
				SaveAttributes(newName);
			}
			SetChange(false);
		}

		/// <summary>
		/// Deletes the tool and its attribute values; false when no tool of that name was stored.
		/// </summary>
		public bool Delete(string toolName)
		{
			int deleted = CamDlTool.Delete(_sqlConnect, toolName);
			new CamDlToolAttrValueCollection(_sqlConnect, toolName).DeleteAll();
			return deleted > 0;
		}

		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_tool == null)
			{
				_tool = new CamDlTool(_sqlConnect);
				_tool.ReadEmptyFields();
			}
			return _tool;
		}

		protected virtual void LoadToolData(string name)
		{
			if (_tool == null)
				_tool = new CamDlTool(_sqlConnect);
			_tool.ReadEmptyFields();
			_tool.Read(new WhereTemplate() { ID = "NAME", Value = name });
		}

		/// <summary>
		/// The values stored under toolName are replaced by one row per attribute of the tool type.
		/// </summary>
		private void SaveAttributes(string toolName)
		{
			new CamDlToolAttrValueCollection(_sqlConnect, toolName).DeleteAll();
			foreach (KeyValuePair<string, CAMBaseToolDataElem> item in _toolAttrList)
			{
				CamDlToolAttrValue newAttribute = new CamDlToolAttrValue(_sqlConnect);
				newAttribute.ReadEmptyFields();
				newAttribute.Tool = toolName;
				newAttribute.Name = item.Value.Name;
				newAttribute.Value = item.Value.Value ?? string.Empty;
				newAttribute.Insert();
			}
		}

		/// <summary>
		/// One entry per attribute of the tool type, with the tool type's value, replaced by the
		/// tool's own value where it has one. The attribute's label and kind of field come from the
		/// attribute name table.
		/// </summary>
		private void FillAttributesList(string toolTypeName, string toolName)
		{
			_toolAttrList.Clear();
			var attrNames = new Dictionary<string, ICamDlToolAttrName>();
			foreach (ICamDlToolAttrName attrName in new CamDlToolAttrNameCollection(_sqlConnect).GetimosDataCollection())
				attrNames[attrName.Name] = attrName;

			foreach (ICamDlToolTypeAttrValue typeValue in new CamDlToolTypeAttrValueCollection(_sqlConnect, toolTypeName).GetimosDataCollection())
			{
				ICamDlToolAttrName attrName;
				attrNames.TryGetValue(typeValue.Name, out attrName);
				_toolAttrList[typeValue.Name] = new CAMBaseToolDataElem()
				{
					Name = typeValue.Name,
					MsgNumber = attrName != null ? attrName.MsgNum : 0,
					DataType = attrName != null ? attrName.Datatype : 0,
					Value = typeValue.Value,
					Checked = true,
					CheckedVisible = false,
				};
			}

			CAMBaseToolDataElem attribute;
			foreach (ICamDlToolAttrValue toolValue in new CamDlToolAttrValueCollection(_sqlConnect, toolName).GetimosDataCollection())
			{
				if (_toolAttrList.TryGetValue(toolValue.Name, out attribute))
					attribute.Value = toolValue.Value;
			}
		}

		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			TOOL_FIELD_ID? fieldID = type as TOOL_FIELD_ID?;
			if (fieldID == TOOL_FIELD_ID.TEXT && fields is ICamDlTool)
				return (fields as ICamDlTool).Text;
			return string.Empty;
		}

		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			TOOL_FIELD_ID? fieldID = type as TOOL_FIELD_ID?;
			if (fieldID == TOOL_FIELD_ID.TEXT && fields is ICamDlTool)
				(fields as ICamDlTool).Text = newValue;
		}

		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			TOOL_FIELD_ID? fieldID = type as TOOL_FIELD_ID?;
			if (fieldID == TOOL_FIELD_ID.TEXT && fields is ICamDlTool)
				return (fields as ICamDlTool).GetFieldInfo("TEXT").ColumnSize;
			return 0;
		}

		protected override object GetStringComboBoxValue<T>(IimosData fields, T type)
		{
			TOOL_FIELD_ID? fieldID = type as TOOL_FIELD_ID?;
			if (fieldID == TOOL_FIELD_ID.TOOL_TYPE && fields is ICamDlTool)
				return (fields as ICamDlTool).ToolType;
			return string.Empty;
		}

		/// <summary>
		/// Another tool type brings its own attributes: the list and the attribute group are built
		/// again, with the tool's stored values where the new type has the same attribute.
		/// </summary>
		protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
		{
			TOOL_FIELD_ID? fieldID = type as TOOL_FIELD_ID?;
			if (fieldID == TOOL_FIELD_ID.TOOL_TYPE && fields is ICamDlTool && newValue != null)
			{
				(fields as ICamDlTool).ToolType = newValue.Key;
				FillAttributesList(newValue.Key, Name);
				if (_attributeGroup != null)
				{
					_attributeGroup.DestroyProperties(true);
					FillAttributesGroup(_attributeGroup);
				}
			}
		}
	}
}
