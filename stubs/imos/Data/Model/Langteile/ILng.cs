// Stand-in for imos.Data.Model.Langteile.ILng: what the four long-part records (plinth, worktop, light strip, cornice) have in common.
namespace imos.Data.Model.Langteile
{
    public interface ILng : IimosData
    {
        int Uberg_Voli { get; set; }

        int Uberg_Hili { get; set; }

        int Uberg_Hire { get; set; }

        int Uberg_Vore { get; set; }

        int Uberg_Kont { get; set; }

        int Bauart { get; set; }

        string Kms_Stz { get; set; }
    }
}
