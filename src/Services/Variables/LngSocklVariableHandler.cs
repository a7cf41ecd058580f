/*
 * Loads an LngSockl for wert, calling Read through its Lng base type; on -1, ReadEmptyFields fills
 * it, and the object is returned regardless.
 */
using imos.Data;
using imos.Data.Model.Langteile;

namespace ElementManagerControl.Services.Variables
{
    public class LngSocklVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            LngSockl socklDat = new LngSockl(SqlConnect);
            if (((Lng)socklDat).Read(wert) == -1)
            {
                ((ImosDataBase)socklDat).ReadEmptyFields();
            }
            return socklDat;
        }
    }
}
