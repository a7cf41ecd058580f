/*
 * Loads a Profil through ReadLowestThk rather than Read; on -1, ReadEmptyFields fills it instead,
 * and the object is returned either way.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Services.Variables
{
    public class ProfilVariableHandler : AVariableHandler
    {
        public override IimosData GetData(string wert)
        {
            Profil profilDat = new Profil(SqlConnect);
            if (profilDat.ReadLowestThk(wert) == -1)
            {
                ((ImosDataBase)profilDat).ReadEmptyFields();
            }
            return profilDat;
        }
    }
}
