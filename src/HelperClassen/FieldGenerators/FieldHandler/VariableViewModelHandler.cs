/*
 * Field handler for variable view models: both methods return VariableViewModel.Wert, and null
 * when data is null or of another type; valueField is unused.
 */
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler.Constraints;
using imos.Data;

namespace ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler
{
    public class VariableViewModelHandler : IFieldHandler, IGetListValueHandler, IGetStringValueHandler
    {
        public string GetListValue(IimosData data, string valueField = null)
        {
            VariableViewModel variable = data as VariableViewModel;
            if (variable != null)
                return variable.Wert;

            return null;

        }

        public string GetStringValue(IimosData data, string valueField = null)
        {
            VariableViewModel variable = data as VariableViewModel;
            if (variable != null)
                return variable.Wert;

            return null;
        }
    }
}
