/*
 * Interface for a dynamic CAM attribute: name, message number, data type, value and tooltip
 * number, its list items, the property view model that displays it, and an attached data object.
 */
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public interface ICAMAttributeDynamicData : IimosData
    {
        string Attribute { get; set; }
        int MsgNum { get; set; }
        int DataType { get; set; }
        string Value { get; set; }
        int ToolTip { get; set; }
        /// <summary>
        /// Holds the selectable entries when the attribute is shown as a list.
        /// </summary>
        ObservableCollection<DataListElement> ListItems { get; set; }
        WPFFramework.ViewModel.BasePropertyViewModel GUIElement { get; set; }
        IimosData Data { get; set; }
    }
}
