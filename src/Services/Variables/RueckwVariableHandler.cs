/*
 * Loads a Cabback record for wert; when Read returns -1, ReadEmptyFields fills it instead, and the
 * object is returned either way.
 */
using imos.Data;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.Variables
{
    public class RueckwVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Cabback cabackDat = new Cabback(SqlConnect);
            if (cabackDat.Read(wert) == -1)
            {
                ((ImosDataBase)cabackDat).ReadEmptyFields();
            }
            return cabackDat;
        }
    }
}
