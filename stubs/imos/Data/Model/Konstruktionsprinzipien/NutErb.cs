// Stand-in for imos.Data.Model.Konstruktionsprinzipien.NutErb: a record of table NUT_ERB of the host's database (key NAME).
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class NutErb : ImosDataBase, INut_erb
    {
        public NutErb(ISQLConnect sqlConnect) : base(sqlConnect, "NUT_ERB", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
