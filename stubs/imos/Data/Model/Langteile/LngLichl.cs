// Stand-in for imos.Data.Model.Langteile.LngLichl: a light rail (table LNG_LICHL).
namespace imos.Data.Model.Langteile
{
    public class LngLichl : Lng, ILngLichl
    {
        public LngLichl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_LICHL") { }

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("LNG_LICHL").Delete(Where("NAME", name));
        }
    }
}
