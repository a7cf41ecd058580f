// Stand-in for imos.Data.Model.Basisdaten.PullheightItem: a pull height principle entry (table PULLHEIGHTITEM).
namespace imos.Data.Model.Basisdaten
{
    public class PullheightItem : ImosDataBase, IPullheightItem
    {
        public PullheightItem(ISQLConnect sqlConnect) : base(sqlConnect, "PULLHEIGHTITEM", "NAME") { }

        public string AbstOben { get => Get<string>("ABSTOBEN"); set => Set("ABSTOBEN", value); }

        public string AbstUnten { get => Get<string>("ABSTUNTEN"); set => Set("ABSTUNTEN", value); }

        public bool? Aktiv { get => Get<bool?>("AKTIV"); set => Set("AKTIV", value); }

        public string Fangradius { get => Get<string>("FANGRADIUS"); set => Set("FANGRADIUS", value); }

        public string Hoehen { get => Get<string>("HOEHEN"); set => Set("HOEHEN", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("PULLHEIGHTITEM").Delete(Where("NAME", name));
        }
    }
}
