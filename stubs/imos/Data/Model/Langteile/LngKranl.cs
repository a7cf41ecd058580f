// Stand-in for imos.Data.Model.Langteile.LngKranl: a long-part record of table LNGKRANL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngKranl : Lng, ILngKranl
    {
        public LngKranl(ISQLConnect sqlConnect) : base(sqlConnect, "LNGKRANL") { }
    }
}
