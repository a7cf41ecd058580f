// Stand-in for imos.Data.Model.Basisdaten.IVariablesListValues: a variable of a variable list (table VARIABLESLISTVALUES: NAME of the list, VARNAME).
namespace imos.Data.Model.Basisdaten
{
    public interface IVariablesListValues : IimosData
    {
        string Comment { get; set; }

        string Name { get; set; }

        int SequenceNum { get; set; }

        string VarName { get; set; }

        int VarTyp { get; set; }
    }
}
