// Stand-in for imos.Data.Model.Bauteile.ITraverse: a cross rail (table TRAVERSE).
namespace imos.Data.Model.Bauteile
{
    public interface ITraverse : IimosData
    {
        float CondisBack { get; set; }

        float CondisFron { get; set; }

        int Hinten { get; set; }

        string Kms_Hinten { get; set; }

        string Kms_Vorne { get; set; }

        int Lage { get; set; }

        string SCondBack { get; set; }

        string SCondFron { get; set; }

        string STief_Hint { get; set; }

        string STief_Vorn { get; set; }

        float Tiefe_Hint { get; set; }

        float Tiefe_Vorn { get; set; }

        string Ueberst_Lh { get; set; }

        string Ueberst_Lv { get; set; }

        string Ueberst_Rh { get; set; }

        string Ueberst_Rv { get; set; }

        int Vorne { get; set; }
    }
}
