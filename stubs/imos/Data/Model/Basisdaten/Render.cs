// Stand-in for imos.Data.Model.Basisdaten.Render: a colour principle (table RENDER).
namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// RENDER record keyed by NAME; Read(name) fills it from the matching row, and the static
    /// Delete leaves sqlConnect unused and deletes through ImosTableStore.
    /// </summary>
    public class Render : ImosDataBase, IRender
    {
        public Render(ISQLConnect sqlConnect) : base(sqlConnect, "RENDER", "NAME") { }

        public string Code1 { get => Get<string>("CODE1"); set => Set("CODE1", value); }

        public string Code2 { get => Get<string>("CODE2"); set => Set("CODE2", value); }

        public string Code3 { get => Get<string>("CODE3"); set => Set("CODE3", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Render_Mat { get => Get<string>("RENDER_MAT"); set => Set("RENDER_MAT", value); }

        public float Rotation { get => Get<float>("ROTATION"); set => Set("ROTATION", value); }

        public string SCFactor { get => Get<string>("SCFACTOR"); set => Set("SCFACTOR", value); }

        public string SCost { get => Get<string>("SCOST"); set => Set("SCOST", value); }

        public float Scalefakt { get => Get<float>("SCALEFAKT"); set => Set("SCALEFAKT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public bool UseAtCeiling { get => Get<bool>("USEATCEILING"); set => Set("USEATCEILING", value); }

        public bool UseAtFloor { get => Get<bool>("USEATFLOOR"); set => Set("USEATFLOOR", value); }

        public bool UseAtWall { get => Get<bool>("USEATWALL"); set => Set("USEATWALL", value); }

        public bool UseAtWindow { get => Get<bool>("USEATWINDOW"); set => Set("USEATWINDOW", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("RENDER").Delete(Where("NAME", name));
        }
    }
}
