// Stand-in for imos.Data.Model.Langteile.LngLichl: a long-part record of table LNGLICHL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngLichl : Lng, ILngLichl
    {
        public LngLichl(ISQLConnect sqlConnect) : base(sqlConnect, "LNGLICHL") { }
    }
}
