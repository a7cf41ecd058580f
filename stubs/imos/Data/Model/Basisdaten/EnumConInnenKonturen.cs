// Stand-in for imos.Data.Model.Basisdaten.EnumConInnenKonturen: whether the inner contours of a contour (Contelem rows) are divided along X or Y (columns SPLINZX, SPLINZY).
namespace imos.Data.Model.Basisdaten
{
    public enum EnumConInnenKonturen
    {
        INSIDE_CONTOURS_WITHOUT_SPLINZ,
        INSIDE_CONTOURS_WITH_SPLINZ_X,
        INSIDE_CONTOURS_WITH_SPLINZ_Y,
    }
}
