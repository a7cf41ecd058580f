/*
 * Loads an LngArbpl for wert, calling Read through its Lng base type; on -1, ReadEmptyFields fills
 * it, and the object is returned regardless.
 */
using imos.Data;
using imos.Data.Model.Langteile;

namespace ElementManagerControl.Services.Variables
{
    public class LngArbplVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            LngArbpl arbplDat = new LngArbpl(SqlConnect);
            if (((Lng)arbplDat).Read(wert) == -1)
            {
                ((ImosDataBase)arbplDat).ReadEmptyFields();
            }
            return arbplDat;
        }
    }
}
