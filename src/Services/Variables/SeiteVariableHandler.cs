/*
 * Loads a CSide record for wert; when Read returns -1, ReadEmptyFields fills it instead, so a
 * record object is always returned.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Services.Variables
{
    public class SeiteVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            CSide cSidDat = new CSide(SqlConnect);
            if (cSidDat.Read(wert) == -1)
            {

                ((ImosDataBase)cSidDat).ReadEmptyFields();
            }
            return cSidDat;
        }
    }
}
