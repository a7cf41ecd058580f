/*
 * Overrides the value-translation hooks of DataTypeFieldGenerator so they reuse its string field
 * and its string getter and setter.
 */
using ElementManagerControl.Services;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imos.Translation;
using ImosGenPainter;
using System.Windows.Controls;
using WPFFramework;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using FolderItemType = EnumShare.FolderItemType;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    /// <summary>
    /// The fields of DataTypeFieldGenerator; a value translation is edited as its plain text.
    /// </summary>
    public class SimpleDataTypeFieldGenerator : DataTypeFieldGenerator
    {
        public override WPFFramework.ViewModel.BasePropertyViewModel GenerateFieldValuetranslations(string name, IimosData data, string valueField = null)
        {
            // A null name builds the grid variant, and any other name builds the standalone string
            // field.
            return name == null ? GenerateFieldStringForGrid(name, data, valueField) : GenerateFieldString(name, data, valueField);
        }

        protected override string GetValuetranslationsValue(IimosData data, string valueField = null)
        {
            // Reads the stored value as a plain string, with no lookup in a translation list.
            return GetStringValue(data, valueField);
        }

        protected override void SetValuetranslationsValue(IimosData data, DataListElement val, string valueField = null)
        {
            // Stores the element's Key; a null element writes null.
            SetStringValue(data, val?.Key, valueField);
        }
    }
}
