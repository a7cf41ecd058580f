/*
 * Loads a ConnectionSitu for wert; when Read returns -1, ReadEmptyFields fills it instead, so a
 * record object is always returned.
 */
using imos.Data;
using imos.Data.Model.Connections;

namespace ElementManagerControl.Services.Variables
{
    public class ConnSitVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            ConnectionSitu sitDat = new ConnectionSitu(SqlConnect);
            if (sitDat.Read(wert) == -1)
            {
                ((ImosDataBase)sitDat).ReadEmptyFields();
            }
            return sitDat;
        }
    }
}
