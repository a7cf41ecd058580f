// Stand-in for imos.Data.Model.Basisdaten.DocmanFuncAttr: a record of table DOCMANFUNCATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFuncAttr : ImosDataBase, IDocmanFuncAttr
    {
        public DocmanFuncAttr(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANFUNCATTR", "NAME") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int LNum { get => Get<int>("LNUM"); set => Set("LNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int VNum { get => Get<int>("VNUM"); set => Set("VNUM", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DocmanFuncAttr(sqlConnect).Delete(Where("NAME", name));
    }
}
