// Stand-in for imos.Data.Services.Data.DoorData: reads the doors (table DOOR) of ImosTableStore.
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DoorData : IDoorData
    {
        public bool Exists(string name)
        {
            return Read(name) != null;
        }

        /// <summary>The door of that name; a door with empty fields when there is none.</summary>
        public IDoor Get(string name)
        {
            return Read(name) ?? Empty();
        }

        private static Door Read(string name)
        {
            var door = Empty();
            return door.Read(name) == -1 ? null : door;
        }

        private static Door Empty()
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var door = new Door(sqlConnect);
            door.ReadEmptyFields();
            return door;
        }
    }
}
