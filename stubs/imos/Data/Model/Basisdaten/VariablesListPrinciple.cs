// Stand-in for imos.Data.Model.Basisdaten.VariablesListPrinciple: a variable list principle (table VARIABLESLISTPRINCIPLE).
namespace imos.Data.Model.Basisdaten
{
    public class VariablesListPrinciple : ImosDataBase, IVariablesListPrinciple
    {
        public VariablesListPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "VARIABLESLISTPRINCIPLE", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("VARIABLESLISTPRINCIPLE").Delete(Where("NAME", name));
        }
    }
}
