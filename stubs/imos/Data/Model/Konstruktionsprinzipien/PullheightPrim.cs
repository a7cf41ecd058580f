// Stand-in for imos.Data.Model.Konstruktionsprinzipien.PullheightPrim: a pull-height principle, a record of table PULLHEIGHTPRIM (key NAME).
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class PullheightPrim : ImosDataBase, IPullheightPrim
    {
        public PullheightPrim(ISQLConnect sqlConnect) : base(sqlConnect, "PULLHEIGHTPRIM", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public static bool Exists(ISQLConnect sqlConnect, string name) => new PullheightPrim(sqlConnect).Read(Where("NAME", name)) > 0;

        /// <summary>The names of the principles as list entries, each name once.</summary>
        public static ObservableCollection<DataListElement> GetPullHeightNameList(ISQLConnect sqlConnect)
        {
            var names = ImosTableStore.Table("PULLHEIGHTPRIM").Rows.Select(row => row.TryGetValue("NAME", out object value) ? value as string : null)
                .Where(name => !string.IsNullOrEmpty(name)).Distinct();
            return new ObservableCollection<DataListElement>(names.Select((name, index) => new DataListElement { Index = index, Name = name, Key = name }));
        }
    }
}
