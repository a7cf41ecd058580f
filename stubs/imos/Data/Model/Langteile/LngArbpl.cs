// Stand-in for imos.Data.Model.Langteile.LngArbpl: a long-part record of table LNGARBPL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngArbpl : Lng, ILngArbpl
    {
        public LngArbpl(ISQLConnect sqlConnect) : base(sqlConnect, "LNGARBPL") { }
    }
}
