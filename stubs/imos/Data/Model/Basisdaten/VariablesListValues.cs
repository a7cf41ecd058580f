// Stand-in for imos.Data.Model.Basisdaten.VariablesListValues: a variable of a variable list (table VARIABLESLISTVALUES: NAME of the list, VARNAME).
namespace imos.Data.Model.Basisdaten
{
    public class VariablesListValues : ImosDataBase, IVariablesListValues
    {
        public VariablesListValues(ISQLConnect sqlConnect) : base(sqlConnect, "VARIABLESLISTVALUES", "NAME", "VARNAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }

        public string VarName { get => Get<string>("VARNAME"); set => Set("VARNAME", value); }

        public int VarTyp { get => Get<int>("VARTYP"); set => Set("VARTYP", value); }
    }
}
