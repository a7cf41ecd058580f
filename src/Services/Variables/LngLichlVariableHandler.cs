/*
 * Loads an LngLichl for wert, calling Read through its Lng base type; on -1, ReadEmptyFields fills
 * it, and the object is returned regardless.
 */
using imos.Data;
using imos.Data.Model.Langteile;

namespace ElementManagerControl.Services.Variables
{
    public class LngLichlVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            LngLichl lichlDat = new LngLichl(SqlConnect);
            if (((Lng)lichlDat).Read(wert) == -1)
            {
                ((ImosDataBase)lichlDat).ReadEmptyFields();
            }
            return lichlDat;
        }
    }
}
