// Stand-in for imos.Data.Model.Bauteile.Mppsubpa: the sub-parts of a part (table MPPSUBPA, keyed by the part NAME).
namespace imos.Data.Model.Bauteile
{
    public class Mppsubpa : ImosDataBase
    {
        public Mppsubpa(ISQLConnect sqlConnect) : base(sqlConnect, "MPPSUBPA", "NAME") { }

        /// <summary>Deletes the rows of the part of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("MPPSUBPA").Delete(Where("NAME", name));
        }
    }
}
