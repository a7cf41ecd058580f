/*
 * Supplies value-translation combo boxes for docman function attributes. The options come from
 * DocmanFuncAttrValueTransCollection, filtered by ValueTranslationsKey as the function name and by
 * the Attribute of the edited DocmanFuncAttr. Reads go through GetStringValue. Writes set the
 * property by reflection and then raise the data-changed event.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

using imos.Data;
using imos.Data.Model.Basisdaten;

using System;
using System.Collections.ObjectModel;
using System.Reflection;

using WPFFramework.ViewModel;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    public class DocmanFuncAttrDataTypeFieldGenerator : DataTypeFieldGenerator
    {
        DocmanFuncAttrValueTransCollection _docmanFuncAttrValueTransCollection;

        /// <summary>
        /// Created once per generator on SqlConnect and reused for every field it builds.
        /// </summary>
        public DocmanFuncAttrValueTransCollection DocmanFuncAttrValueTransCollection
        {
            get
            {
                if (_docmanFuncAttrValueTransCollection == null)
                {
                    _docmanFuncAttrValueTransCollection = new DocmanFuncAttrValueTransCollection(SqlConnect);
                }

                return _docmanFuncAttrValueTransCollection;
            }
        }

        public override BasePropertyViewModel GenerateFieldValuetranslations(string name, IimosData data, string valueField = null)
		{
            // data must be a DocmanFuncAttr, because the as cast gives null for any other type.
            var datList = DocmanFuncAttrValueTransCollection.GetimosDataCollectionByFunctionNameAndAttribute(ValueTranslationsKey, (data as DocmanFuncAttr).Attribute);

            ObservableCollection<DataListElement> DataList = DocmanFuncAttrValueTransCollection.ConvertToDataList(datList);

			var field = PropertyGridHelperClass.GetComboBoxProperty(name, data, DataList, _data => GetValuetranslationsValue(_data, valueField), (_data, newValue) => SetValuetranslationsValue(_data, newValue, valueField));
            field.SetUniqueId(valueField, data, true);

			return field;
		}

        protected override String GetValuetranslationsValue(IimosData data, string valueField = null)
		{
			return GetStringValue(data, valueField);
		}

        protected override void SetValuetranslationsValue(IimosData data, DataListElement val, string valueField = null)
		{
			// A non-null valueField overrides the default ValueField. The key is converted to that
			// property's type, so a key "3" written to an int property is stored as 3.
			PropertyInfo serializationInfo = data.GetType().GetProperty(valueField != null ? valueField : ValueField);
			serializationInfo.SetValue(data, Convert.ChangeType(val.Key, serializationInfo.PropertyType), null);

			// The event is raised after the write and reports the same field name that was
			// written, together with the whole list element.
			FireOnDataChanged(new DataChangedEventArgs
			{
				Data = data,
				Value = val,
				ValueField = valueField != null ? valueField : ValueField
			});
		}
    }
}
