/*
 * Contract that looks up an IimosData object by name.
 */
using imos.Data;

namespace ElementManagerControl.Services.DataType.Constraints
{
    public interface IDataTypeHandler
    {
        IimosData Get(string name);
    }
}
