/*
 * Loads a Surface record for wert; when Read returns -1, ReadEmptyFields fills it instead, so a
 * record object is always returned.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Services.Variables
{
    public class SurfVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Surface surfDat = new Surface(SqlConnect);
            if (surfDat.Read(wert) == -1)
            {
                ((ImosDataBase)surfDat).ReadEmptyFields();
            }
            return surfDat;
        }
    }
}
