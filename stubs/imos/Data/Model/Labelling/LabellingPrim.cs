// Stand-in for imos.Data.Model.Labelling.LabellingPrim: a labelling principle, a record of table LABELLINGPRIM (key NAME).
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Labelling
{
    public class LabellingPrim : ImosDataBase, ILabellingPrim
    {
        public LabellingPrim(ISQLConnect sqlConnect) : base(sqlConnect, "LABELLINGPRIM", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Picture { get => Get<string>("PICTURE"); set => Set("PICTURE", value); }

        /// <summary>True for a principle that the system supplies.</summary>
        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new LabellingPrim(sqlConnect).Delete(Where("NAME", name));

        public static bool Exists(ISQLConnect sqlConnect, string name) => new LabellingPrim(sqlConnect).Read(Where("NAME", name)) > 0;

        /// <summary>The names of the principles as list entries, each name once.</summary>
        public static ObservableCollection<DataListElement> GetDistinctNameList(ISQLConnect sqlConnect)
        {
            var names = ImosTableStore.Table("LABELLINGPRIM").Rows.Select(row => row.TryGetValue("NAME", out object value) ? value as string : null)
                .Where(name => !string.IsNullOrEmpty(name)).Distinct();
            return new ObservableCollection<DataListElement>(names.Select((name, index) => new DataListElement { Index = index, Name = name, Key = name }));
        }
    }
}
