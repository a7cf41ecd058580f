/*
 * Interface that pairs a CAM workflow output attribute from the database with the property view
 * model that shows it, plus its name, value, data type and change flag.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using ImosGenPainter;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
    public interface ICamWorkflowAttributeParam : IimosData
    {
        string Name { get; set; }
        int MsgNumber { get; set; }
        string Value { get; set; }
        int DataType { get; set; }
        bool Changed { get; set; }
        CamDlWorkflowOutputAttr DatabaseAttribute { get; set; }
        WPFFramework.ViewModel.BasePropertyViewModel GUIElement { get; set; }
    }
}
