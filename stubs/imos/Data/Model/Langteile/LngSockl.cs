// Stand-in for imos.Data.Model.Langteile.LngSockl: a long-part record of table LNGSOCKL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngSockl : Lng, ILngSockl
    {
        public LngSockl(ISQLConnect sqlConnect) : base(sqlConnect, "LNGSOCKL") { }
    }
}
