// Stand-in for imos.Data.Model.Basisdaten.MatCat: a material category (table MATCAT).
namespace imos.Data.Model.Basisdaten
{
    public class MatCat : ImosDataBase, IMatCat
    {
        public MatCat(ISQLConnect sqlConnect) : base(sqlConnect, "MATCAT", "NAME") { }

        public int GrainHatch { get => Get<int>("GRAINHATCH"); set => Set("GRAINHATCH", value); }

        public int GrainSymbl { get => Get<int>("GRAINSYMBL"); set => Set("GRAINSYMBL", value); }

        public string Hatch { get => Get<string>("HATCH"); set => Set("HATCH", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the category of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("MATCAT").Delete(Where("NAME", name));
        }
    }
}
