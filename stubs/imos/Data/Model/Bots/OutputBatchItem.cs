// Stand-in for imos.Data.Model.Bots.OutputBatchItem: an item of a batch output definition (table OUTPUTBATCHITEM, keyed by the definition NAME).
namespace imos.Data.Model.Bots
{
    public class OutputBatchItem : ImosDataBase
    {
        public OutputBatchItem(ISQLConnect sqlConnect) : base(sqlConnect, "OUTPUTBATCHITEM", "NAME") { }

        /// <summary>Deletes the items of the definition of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("OUTPUTBATCHITEM").Delete(Where("NAME", name));
        }
    }
}
