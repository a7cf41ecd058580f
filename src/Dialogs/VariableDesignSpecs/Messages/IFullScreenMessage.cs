/*
 * Message carrying a view model, typed only as ViewModelBase, in SnapIn.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.VariableDesignSpecs.Messages
{
    public interface IFullScreenMessage : IMessage
    {
        ViewModelBase SnapIn { get; set; }
    }
}
