// Stand-in for imos.Data.Model.Basisdaten.DoorRelations: a door together with its left and right single doors (the DOORSING rows that its TUER_L and TUER_R name); as a record it is the door's.
namespace imos.Data.Model.Basisdaten
{
    public class DoorRelations : IimosData
    {
        public DoorRelations(Door door, ISQLConnect sqlConnect)
        {
            Door = door;
            Tuer_L = ReadSingleDoor(door.Tuer_L, sqlConnect);
            Tuer_R = ReadSingleDoor(door.Tuer_R, sqlConnect);
        }

        public Door Door { get; }

        /// <summary>The left single door; null when the door names none.</summary>
        public IDoorSing Tuer_L { get; }

        /// <summary>The right single door; null when the door names none.</summary>
        public IDoorSing Tuer_R { get; }

        public int Insert() => Door.Insert();

        public int IdentityInsert() => Door.IdentityInsert();

        public int Update() => Door.Update();

        public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList) => Door.Update(parameterList, whereList);

        public int Delete(params WhereTemplate[] whereList) => Door.Delete(whereList);

        public SQLFieldInfo GetFieldInfo(string fieldName) => Door.GetFieldInfo(fieldName);

        /// <summary>The single door of that name; a new one of that name when it is not stored yet.</summary>
        private static IDoorSing ReadSingleDoor(string name, ISQLConnect sqlConnect)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            var single = new DoorSing(sqlConnect);
            if (single.Read(ImosDataBase.Where("NAME", name)) < 0)
            {
                single.ReadEmptyFields();
                single.Name = name;
            }
            return single;
        }
    }
}
