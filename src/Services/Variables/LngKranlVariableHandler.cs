/*
 * Loads an LngKranl for wert, calling Read through its Lng base type; on -1, ReadEmptyFields fills
 * it, and the object is returned regardless.
 */
using imos.Data;
using imos.Data.Model.Langteile;

namespace ElementManagerControl.Services.Variables
{
    public class LngKranlVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            LngKranl kranlDat = new LngKranl(SqlConnect);
            if (((Lng)kranlDat).Read(wert) == -1)
            {
                ((ImosDataBase)kranlDat).ReadEmptyFields();
            }
            return kranlDat;
        }
    }
}
