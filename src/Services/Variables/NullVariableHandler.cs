/*
 * Fallback handler whose GetData returns null for every value string.
 */
using imos.Data;

namespace ElementManagerControl.Services.Variables
{
    public class NullVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            return null;
        }
    }
}
