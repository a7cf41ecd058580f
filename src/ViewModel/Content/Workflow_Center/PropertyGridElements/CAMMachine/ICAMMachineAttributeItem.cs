/*
 * Interface for a CAM machine attribute row: name, message number, value, data type, a tooltip
 * number, and check, change and visibility flags.
 */
using imos.Data;

namespace ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachine
{
    public interface ICAMMachineAttributeItem : IimosData
    {
        string Name { get; set; }
        int MsgNumber { get; set; }
        bool Checked { get; set; }
        string Value { get; set; }
        int DataType { get; set; }
        bool CheckedVisible { get; set; }
        bool Changed { get; set; }
        bool IsVisible { get; set; }
        int ToolTip { get; set; }
    }
}
