/*
 * Loads a Blende record for wert; when Read returns -1, ReadEmptyFields fills it instead, and the
 * object is returned either way.
 */
using imos.Data;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.Variables
{
    public class BlendeVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Blende oCoverDat = new Blende(SqlConnect);
            if (oCoverDat.Read(wert) == -1)
            {
                ((ImosDataBase)oCoverDat).ReadEmptyFields();
            }
            return oCoverDat;
        }
    }
}
