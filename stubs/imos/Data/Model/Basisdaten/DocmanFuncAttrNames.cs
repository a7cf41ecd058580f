// Stand-in for imos.Data.Model.Basisdaten.DocmanFuncAttrNames: a record of table DOCMANFUNCATTRNAMES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFuncAttrNames : ImosDataBase, IDocmanFuncAttrNames
    {
        public DocmanFuncAttrNames(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANFUNCATTRNAMES", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int DataType { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public string DefaultValue { get => Get<string>("DEFAULTVALUE"); set => Set("DEFAULTVALUE", value); }

        public string FunctionName { get => Get<string>("FUNCTIONNAME"); set => Set("FUNCTIONNAME", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public string Seq { get => Get<string>("SEQ"); set => Set("SEQ", value); }
    }
}
