/*
 * Interface for a CAM tool data element, giving its name, message number, value, data type,
 * tooltip number, and check and change flags.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool
{
    public interface ICAMBaseToolDataElem : IimosData
    {
        string Name { get; set; }
        int MsgNumber { get; set; }
        bool Checked { get; set; }
        string Value { get; set; }
        int DataType { get; set; }
        bool CheckedVisible { get; set; }
        bool Changed { get; set; }
        int ToolTip { get; set; }
    }
}
