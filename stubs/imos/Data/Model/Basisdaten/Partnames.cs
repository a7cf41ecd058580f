// Stand-in for imos.Data.Model.Basisdaten.Partnames: a name offered in a list of part names (table PARTNAMES, key NAME and TYPE).
namespace imos.Data.Model.Basisdaten
{
    public class Partnames : ImosDataBase, IPartnames
    {
        public Partnames(ISQLConnect sqlConnect) : base(sqlConnect, "PARTNAMES", "NAME", "TYPE") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int Read(string name, int type) => Read(Where("NAME", name), Where("TYPE", type));

        public int Delete(string name, int type) => Delete(Where("NAME", name), Where("TYPE", type));
    }
}
