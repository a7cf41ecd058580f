// Stand-in for imos.Data.Model.Basisdaten.Door: a door of a cabinet (table DOOR), made of the single doors TUER_L and TUER_R.
using imos.Data;

namespace imos.Data.Model.Basisdaten
{
    public class Door : ImosDataBase, IDoor
    {
        public Door(ISQLConnect sqlConnect) : base(sqlConnect, "DOOR", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Tuer_L { get => Get<string>("TUER_L"); set => Set("TUER_L", value); }

        public string Tuer_R { get => Get<string>("TUER_R"); set => Set("TUER_R", value); }

        /// <summary>Reads the door that has the single door of that name on its left or right; 1, or -1 when none.</summary>
        public int ReadFromDoorSing(string doorSingName)
        {
            return Read(Where("TUER_L", doorSingName), new WhereTemplate { ID = "TUER_R", Value = doorSingName, type = WhereType.OR });
        }
    }
}
