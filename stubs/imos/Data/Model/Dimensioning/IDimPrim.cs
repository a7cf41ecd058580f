// Stand-in for imos.Data.Model.Dimensioning.IDimPrim: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Dimensioning
{
    public interface IDimPrim : IimosData
    {
    }
}
