// Stand-in for imos.Data.Model.Labelling.LabellingPrim: a labelling principle (table LABELLINGPRIM).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Labelling
{
    public class LabellingPrim : ImosDataBase, ILabellingPrim
    {
        public LabellingPrim(ISQLConnect sqlConnect) : base(sqlConnect, "LABELLINGPRIM", "NAME") { }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Picture { get => Get<string>("PICTURE"); set => Set("PICTURE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the principle of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("LABELLINGPRIM").Delete(Where("NAME", name));
        }

        /// <summary>True when a principle of that name is stored.</summary>
        public static bool Exists(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("LABELLINGPRIM").Select(Where("NAME", name)).Count > 0;
        }

        /// <summary>The distinct principle names, sorted, as list entries.</summary>
        public static ObservableCollection<DataListElement> GetDistinctNameList(ISQLConnect sqlConnect)
        {
            return new ObservableCollection<DataListElement>(ImosTableStore.Table("LABELLINGPRIM").Rows.Select(r => Convert.ToString(r["NAME"]))
                .Distinct().OrderBy(n => n, StringComparer.Ordinal).Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}
