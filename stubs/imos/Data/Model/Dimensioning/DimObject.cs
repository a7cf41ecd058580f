// Stand-in for imos.Data.Model.Dimensioning.DimObject: a record of table DIMOBJECT of the host's database (key ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimObject : ImosDataBase, IDimObject
    {
        public DimObject(ISQLConnect sqlConnect) : base(sqlConnect, "DIMOBJECT", "ID") { }

        public int Chain_Id { get => Get<int>("CHAIN_ID"); set => Set("CHAIN_ID", value); }

        public int DimPoints { get => Get<int>("DIMPOINTS"); set => Set("DIMPOINTS", value); }

        public string FilterCondition { get => Get<string>("FILTERCONDITION"); set => Set("FILTERCONDITION", value); }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }
    }
}
