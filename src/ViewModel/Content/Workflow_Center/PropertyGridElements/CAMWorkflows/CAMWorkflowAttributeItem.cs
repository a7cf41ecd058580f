/*
 * Declares a delegate that reports a sender and an integer offset for moving an item.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using imos.Data.Model;
using imos.MVVMHelper;
using Telerik.Windows.Data;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMWorkflows
{
    /// <summary>
    /// This delegate is a separate type from the identically named delegate in the
    /// PropertyGridViewModel.CAMWorkflows namespace.
    /// </summary>
    public delegate void MoveItemEventHandler(object sender, int offset);
}
