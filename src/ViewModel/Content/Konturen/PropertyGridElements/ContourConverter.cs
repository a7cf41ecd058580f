/*
 * Contract that converts contour element coordinates between database and UI form and applies
 * relative/absolute or corner changes for a chosen coordinate.
 */
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements
{
    public enum ContourConverterCoordEnum
    {
        /// <summary>
        /// NONESENSE is the zero value, which a default-initialized coordinate selector holds.
        /// </summary>
        NONESENSE,
        ENDPOINT_X,
        ENDPOINT_Y,
        POINT2_X,
        POINT2_Y,
    }

    public interface IContourConverterUiVsDb
    {
        /// <summary>
        /// The value is passed by ref, so a conversion rewrites the caller's string in place
        /// instead of returning a new one.
        /// </summary>
        void ConvertDbToUi(ref string res, IContelem contelem, ContourConverterCoordEnum coord);

        void ConvertUiToDb(ref string newValue, IContelem contelem, ContourConverterCoordEnum coord);

        void ChangeRelAbs(string newValue, IContelem contelem, ContourConverterCoordEnum contourConverterCoordEnum);

        void ChangeCorner(string newValue, IContelem contelem, ContourConverterCoordEnum coord);
    }
}
