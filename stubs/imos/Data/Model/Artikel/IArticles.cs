// Stand-in for imos.Data.Model.Artikel.IArticles: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Artikel
{
    public interface IArticles : IimosData
    {
    }
}
