/*
 * Enum listing the kinds of image carousels the interactive controls can show.
 */
using imos.Data.Model;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public enum ImageCarouselType
    {
        Bearbeitungen_Bohrlocher,
        Bearbeitungen_Lochreihen,
        Richtung_Lochreihen,
        Richtung_Nut,
        Endform,
        Bearbeitungen_Nut,
        KategorieKMS
    }
}
