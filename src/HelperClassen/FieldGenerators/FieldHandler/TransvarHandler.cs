/*
 * Field handler that reads a value from either a Transvar or an Imos; both methods behave
 * identically and ignore valueField.
 */
using ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler.Constraints;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;

namespace ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler
{
    public class TransvarHandler : IFieldHandler, IGetListValueHandler, IGetStringValueHandler
    {
        public string GetListValue(IimosData data, string valueField = null)
        {

            // Transvar is checked first and yields Imoswert; Imos falls back to Wert; any other
            // type or null gives null.
            Transvar transvar = data as Transvar;

            if(transvar != null)
            {
                return transvar.Imoswert;
            }

            Imos imos = data as Imos;

            if(imos != null)
            {
                return imos.Wert;
            }

            return null;

        }

        public string GetStringValue(IimosData data, string valueField = null)
        {
            Transvar transvar = data as Transvar;

            if (transvar != null)
            {
                return transvar.Imoswert;
            }

            Imos imos = data as Imos;

            if (imos != null)
            {
                return imos.Wert;
            }

            return null;
        }
    }
}
