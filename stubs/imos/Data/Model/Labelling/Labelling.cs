// Stand-in for imos.Data.Model.Labelling.Labelling: a row of a labelling definition (table LABELLING: NAME of the definition, NR of the row).
namespace imos.Data.Model.Labelling
{
    public class Labelling : ImosDataBase, ILabelling
    {
        public Labelling(ISQLConnect sqlConnect) : base(sqlConnect, "LABELLING", "NAME", "NR") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public int ObjectType { get => Get<int>("OBJECTTYPE"); set => Set("OBJECTTYPE", value); }

        public int Function { get => Get<int>("FUNCTION"); set => Set("FUNCTION", value); }

        public string Condition { get => Get<string>("CONDITION"); set => Set("CONDITION", value); }

        public string Position { get => Get<string>("POSITION"); set => Set("POSITION", value); }

        public string RefPoint { get => Get<string>("REFPOINT"); set => Set("REFPOINT", value); }

        public float OffsetX { get => Get<float>("OFFSETX"); set => Set("OFFSETX", value); }

        public float OffsetY { get => Get<float>("OFFSETY"); set => Set("OFFSETY", value); }

        public string DwgBlock { get => Get<string>("DWGBLOCK"); set => Set("DWGBLOCK", value); }
    }
}
