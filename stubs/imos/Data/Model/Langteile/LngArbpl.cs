// Stand-in for imos.Data.Model.Langteile.LngArbpl: a worktop (table LNG_ARBPL).
namespace imos.Data.Model.Langteile
{
    public class LngArbpl : Lng, ILngArbpl
    {
        public LngArbpl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_ARBPL") { }

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("LNG_ARBPL").Delete(Where("NAME", name));
        }
    }
}
