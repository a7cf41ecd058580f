// Stand-in for imos.Data.Model.Konstruktionsprinzipien.IPullheightPrim: a pull height principle (table PULLHEIGHTPRIM).
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public interface IPullheightPrim : IimosData
    {
    }
}
