/*
 * Loads a Render record for wert; when Read returns -1, ReadEmptyFields fills it instead, so a
 * record object is always returned.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Services.Variables
{
    public class FarbprinzipVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Render btreatDat = new Render(SqlConnect);
            if (btreatDat.Read(wert) == -1)
            {
                ((ImosDataBase)btreatDat).ReadEmptyFields();
            }
            return btreatDat;
        }
    }
}
