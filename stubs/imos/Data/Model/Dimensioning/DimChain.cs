// Stand-in for imos.Data.Model.Dimensioning.DimChain: a record of table DIMCHAIN of the host's database (key ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimChain : ImosDataBase, IDimChain
    {
        public DimChain(ISQLConnect sqlConnect) : base(sqlConnect, "DIMCHAIN", "ID") { }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

        public int Position { get => Get<int>("POSITION"); set => Set("POSITION", value); }

        public int Prim_Id { get => Get<int>("PRIM_ID"); set => Set("PRIM_ID", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }
    }
}
