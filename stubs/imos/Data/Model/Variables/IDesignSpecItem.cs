// Stand-in for imos.Data.Model.Variables.IDesignSpecItem: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Variables
{
    public interface IDesignSpecItem : IimosData
    {
        string VarName { get; set; }

        string Wert { get; set; }

        int Typ { get; set; }
    }
}
