using System.Collections.ObjectModel;
using System.Collections.Specialized;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
    /// <summary>
    /// Property-grid group with the usages of a work plan: the records of one calculation type
    /// (an imos table number, imosDataList.TranslateCalcType) to which the plan is assigned
    /// individually (table CMSCALCPLANDEF: NAME of the record, TYPE, WORKPLANID, SEQUENCE of the plan).
    /// CmscalcplandefCollection.InsertCmscalcplandef stores them under the plan's ID.
    /// </summary>
    public class ArbeitsplaeneDependencies : GroupWithUserControlPropertyViewModel
    {
        private ISQLConnect _sqlConnect;

        private int _type;
        /// <summary>The calculation type whose records may use the plan.</summary>
        public int Type
        {
            get { return _type; }
        }

        private ObservableCollection<ICmscalcplandef> _collection;
        public ObservableCollection<ICmscalcplandef> Collection
        {
            get { return _collection; }
        }

        /// <param name="sequence">The plan's sequence; the stored usages carry it in their SEQUENCE.</param>
        public ArbeitsplaeneDependencies(int workplanID, int calcType, int sequence)
        {
            _type = calcType;
            Label = Translate(0, "Verwendung");
            ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
            _collection = CmscalcplandefCollection.GetCmscalcplandefByWorkPlan(_sqlConnect, workplanID);
            // Attached after loading, so the stored usages do not count as a change.
            _collection.CollectionChanged += CollectionChanged;
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
        }

        /// <summary>
        /// Records of another calculation type can't use the plan, so the usages are dropped.
        /// </summary>
        public void SwitchType(int calcType)
        {
            _type = calcType;
            _collection.Clear();
        }

        public void ClearCollection()
        {
            _collection.Clear();
        }

        public void ResetDataChanged()
        {
            SetChange(false);
        }
    }
}
