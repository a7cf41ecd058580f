using imos.MVVMHelper;
using WPFFramework.Dialogs;

namespace ElementManagerControl.Dialogs.Variable
{
    /// <summary>
    /// Frames one run of the variable dialog: the element manager access that the host hands to
    /// the run is dropped when the run ends, so that the next run registers its own.
    /// </summary>
    public class VariableDialogBootstrapper
    {
        private bool _hadCallElementManager;

        public void Start()
        {
            _hadCallElementManager = ServiceLocator.Has<ICallElementManager>();
        }

        public void Stop()
        {
            if (!_hadCallElementManager)
            {
                ServiceLocator.Remove<ICallElementManager>();
            }
        }
    }
}
