// Stand-in for imos.Data.Model.Bots.OutputBatchItemCollection: the items of the batch output definitions (table OUTPUTBATCHITEM).
using System.Collections.ObjectModel;

namespace imos.Data.Model.Bots
{
    public class OutputBatchItemCollection : ImosCollection<OutputBatchItem>
    {
        public OutputBatchItemCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new OutputBatchItem(c)) { }

        public ObservableCollection<OutputBatchItem> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));
    }
}
