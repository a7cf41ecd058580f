// Stand-in for imos.Data.Model.Langteile.LngArbpl: a record of table LNG_ARBPL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngArbpl : ImosDataBase, ILngArbpl
    {
        public LngArbpl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_ARBPL", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
