// Stand-in for imos.Data.Model.Basisdaten.IProfil: a profile in one thickness (table PROFIL: NAME, THK).
namespace imos.Data.Model.Basisdaten
{
    public interface IProfil : IimosData
    {
        float Thk { get; set; }
    }
}
