/*
 * Two contracts that read a string from an IimosData object, one as a list value and one as a
 * plain string; valueField defaults to null.
 */
using imos.Data;

namespace ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler.Constraints
{
    public interface IGetListValueHandler
    {
        string GetListValue(IimosData data, string valueField = null);
    }

    public interface IGetStringValueHandler
    {
        string GetStringValue(IimosData data, string valueField = null);
    }
}
