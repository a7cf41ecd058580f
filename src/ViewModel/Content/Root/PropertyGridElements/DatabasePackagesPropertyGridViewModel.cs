/*
 * Wraps the package list as one group of the database grid. The constructor builds a
 * DatabasePackagesCollectionPropertyGridViewModel for the given database and hosts it as SnapIn.
 * The group's change flag combines its own flag with the hosted list's flag.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using System.Windows.Forms;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class DatabasePackagesPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// Null-checked below even though the constructor always assigns it, so the group stays
        /// usable if the assignment is ever dropped.
        /// </summary>
        DatabasePackagesCollectionPropertyGridViewModel _packageCollectionGridViewModel;

        public DatabasePackagesPropertyGridViewModel(string _dbname)
        {
            Label = Translate(19468, "Installierte Datenpakete");
            _isEnabled = false;
           
            _packageCollectionGridViewModel = new DatabasePackagesCollectionPropertyGridViewModel(_dbname);            
            SnapIn = _packageCollectionGridViewModel;
        }

        public void ResetDataChanged()
        {
            DataChanged = false;
            if(_packageCollectionGridViewModel != null)
            {
                _packageCollectionGridViewModel.ResetDataChanged();
            }
            
        }

        /// <summary>
        /// The hosted list is consulted only when the base result is false. For example, base false
        /// and child true gives true; base true returns true without reading the child.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool b = false;

            b = base.GetDataChanged();
            if(!b)
            {
                if (_packageCollectionGridViewModel != null)
                {
                    b = _packageCollectionGridViewModel.DataChanged;
                }

            }

            return b;
        }
    }
}
