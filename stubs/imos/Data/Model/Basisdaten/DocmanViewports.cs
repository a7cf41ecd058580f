// Stand-in for imos.Data.Model.Basisdaten.DocmanViewports: a record of table DOCMANVIEWPORTS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanViewports : ImosDataBase, IDocmanViewports
    {
        public DocmanViewports(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANVIEWPORTS", "NAME") { }

        public int CombineWithPrev { get => Get<int>("COMBINEWITHPREV"); set => Set("COMBINEWITHPREV", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string FunctionName { get => Get<string>("FUNCTIONNAME"); set => Set("FUNCTIONNAME", value); }

        public bool IsMainView { get => Get<bool>("ISMAINVIEW"); set => Set("ISMAINVIEW", value); }

        public int LNum { get => Get<int>("LNUM"); set => Set("LNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string ObjectFilter { get => Get<string>("OBJECTFILTER"); set => Set("OBJECTFILTER", value); }

        public int ObjectLevel { get => Get<int>("OBJECTLEVEL"); set => Set("OBJECTLEVEL", value); }

        public int SpotlightInLevel { get => Get<int>("SPOTLIGHTINLEVEL"); set => Set("SPOTLIGHTINLEVEL", value); }

        public string VName { get => Get<string>("VNAME"); set => Set("VNAME", value); }

        public int VNum { get => Get<int>("VNUM"); set => Set("VNUM", value); }

        public int Zoomall { get => Get<int>("ZOOMALL"); set => Set("ZOOMALL", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DocmanViewports(sqlConnect).Delete(Where("NAME", name));
    }
}
