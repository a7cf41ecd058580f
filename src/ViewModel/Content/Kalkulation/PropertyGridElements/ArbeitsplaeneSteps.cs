using System.Collections.ObjectModel;
using System.Collections.Specialized;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
    /// <summary>
    /// Property-grid group with the work steps of a work plan, in their order (table WORKPLAN:
    /// WORKPLAN_ID, WORKSTEP_ID, SEQUENCE). Each entry's Index is the ID of the work step, its
    /// Name the step's name; WorkplanCollection.InsertFromWorkPlan stores them in this order.
    /// </summary>
    public class ArbeitsplaeneSteps : GroupWithUserControlPropertyViewModel
    {
        private ISQLConnect _sqlConnect;

        private int _type;
        /// <summary>The plan type (CALCULATION_PLANTYPE index) whose work steps the plan may hold.</summary>
        public int Type
        {
            get { return _type; }
        }

        private ObservableCollection<DataListElement> _collection;
        public ObservableCollection<DataListElement> Collection
        {
            get { return _collection; }
        }

        public ArbeitsplaeneSteps(int workplanID, int type)
        {
            _type = type;
            Label = Translate(0, "Arbeitsschritte");
            ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
            _collection = WorkplanCollection.GetFromWorkPlan(_sqlConnect, workplanID);
            // Attached after loading, so the stored steps do not count as a change.
            _collection.CollectionChanged += CollectionChanged;
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
        }

        /// <summary>
        /// Steps of the old type don't belong to a plan of the new type, so the list is emptied;
        /// the stored rows are replaced on the next save.
        /// </summary>
        public void SwitchType(int type)
        {
            _type = type;
            _collection.Clear();
        }

        public void ResetDataChanged()
        {
            SetChange(false);
        }
    }
}
