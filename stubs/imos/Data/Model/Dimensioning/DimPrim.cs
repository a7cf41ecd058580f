// Stand-in for imos.Data.Model.Dimensioning.DimPrim: a record of table DIMPRIM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimPrim : ImosDataBase, IDimPrim
    {
        public DimPrim(ISQLConnect sqlConnect) : base(sqlConnect, "DIMPRIM", "NAME") { }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public float Offset_line { get => Get<float>("OFFSET_LINE"); set => Set("OFFSET_LINE", value); }

        public float Offset_obj { get => Get<float>("OFFSET_OBJ"); set => Set("OFFSET_OBJ", value); }

        public int Quadrant_origin { get => Get<int>("QUADRANT_ORIGIN"); set => Set("QUADRANT_ORIGIN", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new DimPrim(sqlConnect).Delete(Where("NAME", name));

        public static bool Exists(ISQLConnect sqlConnect, string name) => new DimPrim(sqlConnect).Read(Where("NAME", name)) > 0;

        public static ObservableCollection<DataListElement> GetDistinctNameList(ISQLConnect sqlConnect) => new ObservableCollection<DataListElement>(ImosTableStore.Table("DIMPRIM").Rows.Select(r => r.TryGetValue("NAME", out object v) ? v?.ToString() : null).Where(n => !string.IsNullOrEmpty(n)).Distinct(StringComparer.OrdinalIgnoreCase).Select((n, i) => new DataListElement { Index = i, Name = n, Key = n }));

        /// <summary>The ID of the principle of that name; -1 when there is none.</summary>

        public static int? ReadId(ISQLConnect sqlConnect, string name) { var p = new DimPrim(sqlConnect); return p.Read(Where("NAME", name)) > 0 ? p.Get<int>("ID") : (int?)null; }
    }
}
