// Stand-in for imos.Data.Services.Data.DoorData: reads the doors of ImosTableStore.
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DoorData : IDoorData
    {
        public bool Exists(string name)
        {
            return Read(name, out _);
        }

        public IDoor Get(string name)
        {
            Read(name, out Door door);
            return door;
        }

        private static bool Read(string name, out Door door)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            door = new Door(sqlConnect);
            if (door.Read(name) != -1)
                return true;
            door.ReadEmptyFields();
            return false;
        }
    }
}
