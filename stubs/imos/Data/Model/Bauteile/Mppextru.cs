// Stand-in for imos.Data.Model.Bauteile.Mppextru: the extrusions of a part (table MPPEXTRU, keyed by the part NAME).
namespace imos.Data.Model.Bauteile
{
    public class Mppextru : ImosDataBase
    {
        public Mppextru(ISQLConnect sqlConnect) : base(sqlConnect, "MPPEXTRU", "NAME") { }

        /// <summary>Deletes the rows of the part of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("MPPEXTRU").Delete(Where("NAME", name));
        }
    }
}
