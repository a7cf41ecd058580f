/*
 * Carries the view model that the full-screen view should show.
 */
namespace ElementManagerControl.Dialogs.VariableDesignSpecs.Messages
{
    using ElementManagerControl.Dialogs.Variable.Messages;

    public class FullScreenMessage : IFullScreenMessage
    {
        public imos.MVVMHelper.ViewModelBase SnapIn { get; set; }
    }
}
