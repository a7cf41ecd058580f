// Stand-in for imos.Data.Model.Bauteile.Mppspnts: the start points of a part (table MPPSPNTS, keyed by the part NAME).
namespace imos.Data.Model.Bauteile
{
    public class Mppspnts : ImosDataBase
    {
        public Mppspnts(ISQLConnect sqlConnect) : base(sqlConnect, "MPPSPNTS", "NAME") { }

        /// <summary>Deletes the rows of the part of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("MPPSPNTS").Delete(Where("NAME", name));
        }
    }
}
