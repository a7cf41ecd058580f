// Stand-in for imos.Data.Model.Konstruktionsprinzipien.INut_erb: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public interface INut_erb : IimosData
    {
    }
}
