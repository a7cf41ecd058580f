using ElementManagerControl.Contract.V3.FieldGenerators;
using ElementManagerControl.Enums;
using ElementManagerControl.Services;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Definitions;
using imos.Data.ViewModel;
using imos.Extension;
using imos.Extension.IEnumerable;
using imos.MVVMHelper;
using imos.Translation;
using ImosGenPainter;
using System.Windows.Controls;
using WPFFramework;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using EnumGridType = ElementManagerControl.Enums.EnumGridType;
using FolderItemType = EnumShare.FolderItemType;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    /// <summary>
    /// Adds nothing to DataTypeFieldGenerator; it exists only as a separate type name for the same
    /// behaviour.
    /// </summary>
    public class SimpleDataTypeFieldGenerator : DataTypeFieldGenerator
    {
    }
}
