/*
 * Loads an Extrupar record for wert; when Read returns -1, ReadEmptyFields fills it instead, and
 * the object is returned either way.
 */
using imos.Data;
using imos.Data.Model.Bauteile;

namespace ElementManagerControl.Services.Variables
{
    public class MvkVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Extrupar extruParDat = new Extrupar(SqlConnect);
            if (extruParDat.Read(wert) == -1)
            {
                ((ImosDataBase)extruParDat).ReadEmptyFields();
            }
            return extruParDat;
        }
    }
}
