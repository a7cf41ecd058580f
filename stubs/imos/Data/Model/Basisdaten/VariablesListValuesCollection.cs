// Stand-in for imos.Data.Model.Basisdaten.VariablesListValuesCollection: the variables of one variable list (table VARIABLESLISTVALUES).
namespace imos.Data.Model.Basisdaten
{
    public class VariablesListValuesCollection : ImosCollection<IVariablesListValues>
    {
        public VariablesListValuesCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new VariablesListValues(c), Where("NAME", name)) { }
    }
}
