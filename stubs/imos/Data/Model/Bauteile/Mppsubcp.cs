// Stand-in for imos.Data.Model.Bauteile.Mppsubcp: the sub-contour points of a part (table MPPSUBCP, keyed by the part NAME).
namespace imos.Data.Model.Bauteile
{
    public class Mppsubcp : ImosDataBase
    {
        public Mppsubcp(ISQLConnect sqlConnect) : base(sqlConnect, "MPPSUBCP", "NAME") { }

        /// <summary>Deletes the rows of the part of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("MPPSUBCP").Delete(Where("NAME", name));
        }
    }
}
