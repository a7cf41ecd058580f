// Stand-in for imos.Data.Model.Basisdaten.Workgroup: a record of table WORKGROUP of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Workgroup : ImosDataBase, IWorkgroup
    {
        public Workgroup(ISQLConnect sqlConnect) : base(sqlConnect, "WORKGROUP", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
