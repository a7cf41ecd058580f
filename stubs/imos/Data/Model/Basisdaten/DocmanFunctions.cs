// Stand-in for imos.Data.Model.Basisdaten.DocmanFunctions: a record of table DOCMANFUNCTIONS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFunctions : ImosDataBase, IDocmanFunctions
    {
        public DocmanFunctions(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANFUNCTIONS", "NAME") { }

        public string FunctionName { get => Get<string>("FUNCTIONNAME"); set => Set("FUNCTIONNAME", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}
