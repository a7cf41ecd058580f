// Stand-in for imos.Data.Model.Basisdaten.IVariablesListPrinciple: a variable list principle (table VARIABLESLISTPRINCIPLE).
namespace imos.Data.Model.Basisdaten
{
    public interface IVariablesListPrinciple : IimosData
    {
        string Comment { get; set; }
    }
}
