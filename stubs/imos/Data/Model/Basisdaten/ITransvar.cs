// Stand-in for imos.Data.Model.Basisdaten.ITransvar: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Basisdaten
{
    public interface ITransvar : IimosData
    {
        /// <summary>The name of the value set.</summary>
        string Codewert { get; set; }

        /// <summary>The variable the value is for.</summary>
        string Fuer_Var { get; set; }

        string Imoswert { get; set; }

        int Typ { get; set; }
    }
}
