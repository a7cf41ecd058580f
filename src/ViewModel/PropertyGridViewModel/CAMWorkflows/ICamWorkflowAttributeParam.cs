using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.BlockArtenGruppen;
using imos.Data.Model.PXM;
using imos.Data.Model.PXM.Mapper;
using imos.Data.Model.QS;
using imos.MVVMHelper;
using imos.XMLHandler;
using imos.XMLHandler.Logic;
using imos.XMLHandler.Logic.XMLDynamicFunction;
using imosLIB.Logic.CAM;
using imosXMLHandler;
using ImosGenPainter;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
    /// <summary>
    /// Workflow output attribute that links a database attribute to the editor element built for
    /// it.
    /// </summary>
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
