// Stand-in for imos.Data.Model.Variables.DesignSpecItem: the value of one variable in a design spec (table DESIGNSPECITEM).
namespace imos.Data.Model.Variables
{
    public class DesignSpecItem : ImosDataBase, IDesignSpecItem
    {
        public DesignSpecItem(ISQLConnect sqlConnect) : base(sqlConnect, "DESIGNSPECITEM", "NAME", "VARNAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
        public string VarName { get => Get<string>("VARNAME"); set => Set("VARNAME", value); }
        public string Wert { get => Get<string>("WERT"); set => Set("WERT", value); }
        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }

        public int Read(string name, string varName) => Read(Where("NAME", name), Where("VARNAME", varName));

        public static int Delete(ISQLConnect sqlConnect, string name) => new DesignSpecItem(sqlConnect).Delete(Where("NAME", name));
    }
}
