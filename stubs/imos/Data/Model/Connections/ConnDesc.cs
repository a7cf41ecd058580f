// Stand-in for imos.Data.Model.Connections.ConnDesc: a record of table CONNDESC of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Connections
{
    public class ConnDesc : ImosDataBase, IConnDesc
    {
        public ConnDesc(ISQLConnect sqlConnect) : base(sqlConnect, "CONNDESC", "NAME") { }

        public string Article_Id { get => Get<string>("ARTICLE_ID"); set => Set("ARTICLE_ID", value); }

        public string Color { get => Get<string>("COLOR"); set => Set("COLOR", value); }

        public string Conntype { get => Get<string>("CONNTYPE"); set => Set("CONNTYPE", value); }

        public string CpInfo { get => Get<string>("CPINFO"); set => Set("CPINFO", value); }

        public System.DateTime? Date_Create { get => Get<System.DateTime?>("DATE_CREATE"); set => Set("DATE_CREATE", value); }

        public string Editor { get => Get<string>("EDITOR"); set => Set("EDITOR", value); }

        public int FuncElem { get => Get<int>("FUNCELEM"); set => Set("FUNCELEM", value); }

        public string IFurn_Id { get => Get<string>("IFURN_ID"); set => Set("IFURN_ID", value); }

        public System.DateTime? Last_Change { get => Get<System.DateTime?>("LAST_CHANGE"); set => Set("LAST_CHANGE", value); }

        public string LcEditor { get => Get<string>("LCEDITOR"); set => Set("LCEDITOR", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Order_Id { get => Get<string>("ORDER_ID"); set => Set("ORDER_ID", value); }

        public string Photo { get => Get<string>("PHOTO"); set => Set("PHOTO", value); }

        public float Price { get => Get<float>("PRICE"); set => Set("PRICE", value); }

        public System.DateTime? Release_Date { get => Get<System.DateTime?>("RELEASE_DATE"); set => Set("RELEASE_DATE", value); }

        public string SCFactor { get => Get<string>("SCFACTOR"); set => Set("SCFACTOR", value); }

        public string SPrice { get => Get<string>("SPRICE"); set => Set("SPRICE", value); }

        public string SWeight { get => Get<string>("SWEIGHT"); set => Set("SWEIGHT", value); }

        public string Supplier { get => Get<string>("SUPPLIER"); set => Set("SUPPLIER", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Text_Short { get => Get<string>("TEXT_SHORT"); set => Set("TEXT_SHORT", value); }

        public System.DateTime? Valid_Until_Date { get => Get<System.DateTime?>("VALID_UNTIL_DATE"); set => Set("VALID_UNTIL_DATE", value); }

        public int Visugrad { get => Get<int>("VISUGRAD"); set => Set("VISUGRAD", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new ConnDesc(sqlConnect).Delete(Where("NAME", name));
    }
}
