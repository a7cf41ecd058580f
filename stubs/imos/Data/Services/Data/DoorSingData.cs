// Stand-in for imos.Data.Services.Data.DoorSingData: reads the single doors (table DOORSING) of ImosTableStore.
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DoorSingData
    {
        /// <summary>The single door of that name; null when there is none.</summary>
        public DoorSing Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var doorSing = new DoorSing(sqlConnect);
            return doorSing.Read(name) == -1 ? null : doorSing;
        }
    }
}
