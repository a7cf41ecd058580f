/*
 * Wraps one edge profile, passed in at construction, as a group entry of the property grid.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Bauteile;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class KMSKanteDetailInfoViewModel : GroupPropertyViewModel
    {
        private IKmsProf _kmsProf;

        public KMSKanteDetailInfoViewModel(IKmsProf kmsProf)
        {
            _kmsProf = kmsProf;
        }
    }
}
