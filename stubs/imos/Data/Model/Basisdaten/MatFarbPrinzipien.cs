// Stand-in for imos.Data.Model.Basisdaten.MatFarbPrinzipien: the render material data of a colour principle (members are added as the code needs them).
namespace imos.Data.Model.Basisdaten
{
    public class MatFarbPrinzipien
    {
    }
}
