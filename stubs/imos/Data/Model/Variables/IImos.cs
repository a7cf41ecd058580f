// Stand-in for imos.Data.Model.Variables.IImos: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Variables
{
    public interface IImos : IimosData
    {
        string Name { get; set; }

        string Wert { get; set; }

        int Typ { get; set; }

        string Family { get; set; }

        string Optinfo { get; set; }
    }
}
