/*
 * Common base for interactive control view models, each of which must reset itself and refresh
 * from key/value properties.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public abstract class BaseInteracviteControlViewModel : ViewModelBaseDisposable
    {
        public abstract void ResetProperties();

        public abstract void Refresh(params InteractiveControlProperty[] property);
    }
}
