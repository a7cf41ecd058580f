// Stand-in for imos.Data.Model.Basisdaten.Imosfavoritelist: one favourite of a favourite list (table IMOSFAVORITELIST: TYPE, NAME, SEQNUM).
namespace imos.Data.Model.Basisdaten
{
    public class Imosfavoritelist : ImosDataBase
    {
        public Imosfavoritelist(ISQLConnect sqlConnect) : base(sqlConnect, "IMOSFAVORITELIST", "TYPE", "NAME") { }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }
        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        /// <summary>The position in the list; 1 is the most recently chosen.</summary>
        public int Seqnum { get => Get<int>("SEQNUM"); set => Set("SEQNUM", value); }
    }
}
