// Stand-in for imos.Data.Model.Langteile.LngKranl: a cornice (table LNG_KRANL).
namespace imos.Data.Model.Langteile
{
    public class LngKranl : Lng, ILngKranl
    {
        public LngKranl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_KRANL") { }

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("LNG_KRANL").Delete(Where("NAME", name));
        }
    }
}
