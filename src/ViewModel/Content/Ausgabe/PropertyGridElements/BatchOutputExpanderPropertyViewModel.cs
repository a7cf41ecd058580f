using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Bots;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    /// <summary>
    /// The outputs of a batch output definition (OUTPUTBATCHITEM rows of the definition, in their
    /// order), shown in the batch output grid, where rows are added and deleted. The items belong
    /// to the definition's output mode; a change of the mode clears them.
    /// </summary>
    public class BatchOutputExpanderPropertyViewModel : GroupPropertyViewModel
    {
        private readonly ISQLConnect _sqlConnect;
        private readonly string _name;
        private bool _itemsChanged;

        public BatchOutputExpanderPropertyViewModel(string name, int outputMode)
        {
            ServiceLocator.TryResolve(out _sqlConnect);
            _name = name;
            OutputMode = outputMode;
            Label = Translate(1023, "Batchausgabe");
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_AUSGABEN_16);
            IsExpanded = true;

            Items = new ObservableCollection<OutputBatchItem>(new OutputBatchItemCollection(_sqlConnect).GetimosDataCollection(name).OrderBy(item => item.Itemnum));
            Items.CollectionChanged += Items_CollectionChanged;
        }

        public ObservableCollection<OutputBatchItem> Items { get; }

        /// <summary>The output mode of the definition (0 order, 1 production order).</summary>
        public int OutputMode { get; private set; }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (OutputBatchItem item in e.NewItems)
                    item.Name = _name;
            }
            _itemsChanged = true;
        }

        /// <summary>True when rows were added, deleted or cleared since the last save.</summary>
        public bool IsGridDataChanged()
        {
            return _itemsChanged;
        }

        public void SetOutputMode(int outputMode)
        {
            OutputMode = outputMode;
        }

        public void ClearItems()
        {
            Items.Clear();
        }

        /// <summary>Rewrites the definition's items, numbered 1..n in the grid's order.</summary>
        public void SaveItems()
        {
            OutputBatchItem.Delete(_sqlConnect, _name);
            Insert(_name);
        }

        /// <summary>Writes the items under the name of the saved copy.</summary>
        public void SaveNewItems(string newname)
        {
            Insert(newname);
        }

        private void Insert(string name)
        {
            int number = 1;
            foreach (var item in Items)
            {
                item.Name = name;
                item.Itemnum = number++;
                item.Insert();
            }
            _itemsChanged = false;
        }

        protected override void Deinitialize()
        {
            Items.CollectionChanged -= Items_CollectionChanged;
            base.Deinitialize();
        }
    }
}
