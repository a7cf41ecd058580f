// Stand-in for imos.Data.Model.Bauteile.Mppcpnts: the contour points of a part (table MPPCPNTS, keyed by the part NAME).
namespace imos.Data.Model.Bauteile
{
    public class Mppcpnts : ImosDataBase
    {
        public Mppcpnts(ISQLConnect sqlConnect) : base(sqlConnect, "MPPCPNTS", "NAME") { }

        /// <summary>Deletes the rows of the part of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("MPPCPNTS").Delete(Where("NAME", name));
        }
    }
}
