/*
 * Loads the data packages installed in one database and exposes them as a bindable collection. The
 * constructor passes the database name straight to FillPropertyGrid. That method fills a
 * CmsPackageVersionCollection through the inherited _sqlConnect and replaces PackageCollection
 * with the result. ResetDataChanged lets the hosting group clear this view model's change flag.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Resources;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Organizer;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class DatabasePackagesCollectionPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Starts as an empty collection, so bindings see no rows rather than null until
        /// FillPropertyGrid assigns the loaded packages.
        /// </summary>
        ObservableCollection<ICmsPackageVersion> _packageCollection = new ObservableCollection<ICmsPackageVersion>();
        public ObservableCollection<ICmsPackageVersion> PackageCollection
        {
            set { _packageCollection = value; }
            get { return _packageCollection; }
        }

        public DatabasePackagesCollectionPropertyGridViewModel(string _dbname)
        {
            FillPropertyGrid(_dbname);
        }

        public override void FillPropertyGrid(string _dbname)
        {
            var packageCollection = new CmsPackageVersionCollection(_sqlConnect);
            packageCollection.FillimosDataCollection(_dbname);
            // GetimosDataCollection must return an ObservableCollection<ICmsPackageVersion>, or
            // this cast throws InvalidCastException. The setter swaps the reference without
            // raising a change notification.
            PackageCollection = (ObservableCollection<ICmsPackageVersion>)packageCollection.GetimosDataCollection();
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        public void ResetDataChanged()
        {
            DataChanged = false;
        }
    }
}
