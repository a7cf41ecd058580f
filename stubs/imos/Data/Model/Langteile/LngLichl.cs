// Stand-in for imos.Data.Model.Langteile.LngLichl: a record of table LNG_LICHL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngLichl : ImosDataBase, ILngLichl
    {
        public LngLichl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_LICHL", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
