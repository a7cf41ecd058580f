// Stand-in for imos.Data.Model.Variables.DesignSpecPrim: a design spec (table DESIGNSPECPRIM); its values are DesignSpecItem rows of the same name.
namespace imos.Data.Model.Variables
{
    public class DesignSpecPrim : ImosDataBase, IDesignSpecPrim
    {
        public DesignSpecPrim(ISQLConnect sqlConnect) : base(sqlConnect, "DESIGNSPECPRIM", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
        public string Version { get => Get<string>("VERSION"); set => Set("VERSION", value); }
        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }
        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new DesignSpecPrim(sqlConnect).Delete(Where("NAME", name));
    }
}
