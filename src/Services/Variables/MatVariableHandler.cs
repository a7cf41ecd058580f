/*
 * Loads a Material record for wert; when Read returns -1, ReadEmptyFields fills it instead, so a
 * record object is always returned.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Services.Variables
{
    public class MatVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Material matDat = new Material(SqlConnect);
            if (matDat.Read(wert) == -1)
            {
                ((ImosDataBase)matDat).ReadEmptyFields();
            }
            return matDat;
        }
    }
}
