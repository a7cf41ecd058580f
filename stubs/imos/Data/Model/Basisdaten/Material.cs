// Stand-in for imos.Data.Model.Basisdaten.Material: a record of table MAT of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Material : ImosDataBase, IMaterial
    {
        public Material(ISQLConnect sqlConnect) : base(sqlConnect, "MAT", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
