// Stand-in for imos.Data.Model.Variables.Imos: a variable (table IMOS); a variable of type FAMILY is a folder of variables.
namespace imos.Data.Model.Variables
{
    public class Imos : ImosDataBase, IImos
    {
        public enum EType
        {
            UNDEFINED = -1,
            IMOS = 0,
            FAMILY = 30,
        }

        public Imos(ISQLConnect sqlConnect) : base(sqlConnect, "IMOS", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
        public string Wert { get => Get<string>("WERT"); set => Set("WERT", value); }
        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }
        public string Family { get => Get<string>("FAMILY"); set => Set("FAMILY", value); }
        public string Optinfo { get => Get<string>("OPTINFO"); set => Set("OPTINFO", value); }
        public string Category { get => Get<string>("CATEGORY"); set => Set("CATEGORY", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
