/*
 * Message interface that carries the CAM workflow position item view model to be selected and
 * expanded.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public interface ICAMWorkflowPositionItemSelectAndExpandedMessage : IMessage
    {
        ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows.CAMWorkflowPositionItemViewModel SelectedItem { get; set; }
    }
}
