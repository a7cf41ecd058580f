// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Traverse: a record of table TRAVERSE of the host's database (key NAME).
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class Traverse : ImosDataBase, ITraverse
    {
        public Traverse(ISQLConnect sqlConnect) : base(sqlConnect, "TRAVERSE", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Kms_Vorne { get => Get<string>("KMS_VORNE"); set => Set("KMS_VORNE", value); }

        public string Kms_Hinten { get => Get<string>("KMS_HINTEN"); set => Set("KMS_HINTEN", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
