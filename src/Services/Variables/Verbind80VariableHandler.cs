/*
 * Loads a ConnDesc record for wert; when Read returns -1, ReadEmptyFields fills it instead, so a
 * record object is always returned.
 */
using imos.Data;
using imos.Data.Model.Connections;

namespace ElementManagerControl.Services.Variables
{
    public class Verbind80VariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            ConnDesc connDat = new ConnDesc(SqlConnect);
            if (connDat.Read(wert) == -1)
            {
                ((ImosDataBase)connDat).ReadEmptyFields();
            }
            return connDat;
        }
    }
}
