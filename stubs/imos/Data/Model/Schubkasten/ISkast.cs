// Stand-in for imos.Data.Model.Schubkasten.ISkast: a record of table SKAST of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Schubkasten
{
    public interface ISkast : IimosData
    {
    }
}
