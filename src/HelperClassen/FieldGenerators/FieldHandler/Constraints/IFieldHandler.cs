using imos.Data;

namespace ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler.Constraints
{
    /// <summary>
    /// Reads a field's text and list value from the data in place of the generator's own lookup.
    /// </summary>
    public interface IFieldHandler : IGetListValueHandler, IGetStringValueHandler
    {
    }
}
