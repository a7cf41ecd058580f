// Stand-in for imos.Data.Model.Langteile.LngSockl: a plinth (table LNG_SOCKL).
namespace imos.Data.Model.Langteile
{
    public class LngSockl : Lng, ILngSockl
    {
        public LngSockl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_SOCKL") { }

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("LNG_SOCKL").Delete(Where("NAME", name));
        }
    }
}
