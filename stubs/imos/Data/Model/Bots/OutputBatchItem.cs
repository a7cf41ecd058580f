// Stand-in for imos.Data.Model.Bots.OutputBatchItem: an item of a batch output definition (table OUTPUTBATCHITEM, keyed by the definition NAME and the item's number).
namespace imos.Data.Model.Bots
{
    public class OutputBatchItem : ImosDataBase
    {
        public OutputBatchItem(ISQLConnect sqlConnect) : base(sqlConnect, "OUTPUTBATCHITEM", "NAME", "ITEMNUM") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        /// <summary>The place of the item in the batch, from 1.</summary>
        public int Itemnum { get => Get<int>("ITEMNUM"); set => Set("ITEMNUM", value); }

        /// <summary>Deletes the items of the definition of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("OUTPUTBATCHITEM").Delete(Where("NAME", name));
        }
    }
}
