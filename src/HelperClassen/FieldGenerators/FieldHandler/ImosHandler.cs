/*
 * Field handler for Imos data: both methods return its Wert and give null for any other data,
 * including null; valueField is not used.
 */
using ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler.Constraints;
using imos.Data;
using imos.Data.Model.Variables;

namespace ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler
{
    public class ImosHandler : IFieldHandler, IGetListValueHandler, IGetStringValueHandler
    {
        public string GetListValue(IimosData data, string valueField = null)
        {
            Imos imos = data as Imos;

            if (imos != null)
            {
                return imos.Wert;
            }

            return null;
        }

        public string GetStringValue(IimosData data, string valueField = null)
        {
            Imos imos = data as Imos;

            if (imos != null)
            {
                return imos.Wert;
            }

            return null;
        }
    }
}
