// Stand-in for imos.Data.Model.Organizer.PDTLinkView: a cut list SQL view principle (table PDTLINKVIEW).
namespace imos.Data.Model.Organizer
{
    public class PDTLinkView : ImosDataBase, IPDTLinkView
    {
        public PDTLinkView(ISQLConnect sqlConnect) : base(sqlConnect, "PDTLINKVIEW", "NAME") { }

        public bool Active { get => Get<bool>("ACTIVE"); set => Set("ACTIVE", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Sqltext { get => Get<string>("SQLTEXT"); set => Set("SQLTEXT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Type { get => Get<string>("TYPE"); set => Set("TYPE", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("PDTLINKVIEW").Delete(Where("NAME", name));
        }
    }
}
