// Stand-in for imos.Data.Model.Konstruktionsprinzipien.IPullheightPrim: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public interface IPullheightPrim : IimosData
    {
    }
}
