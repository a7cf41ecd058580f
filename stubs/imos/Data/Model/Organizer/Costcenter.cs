// Stand-in for imos.Data.Model.Organizer.Costcenter: a record of table COSTCENTER of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class Costcenter : ImosDataBase, ICostcenter
    {
        public Costcenter(ISQLConnect sqlConnect) : base(sqlConnect, "COSTCENTER", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public float Cost { get => Get<float>("COST"); set => Set("COST", value); }

        public string Cost_Unit { get => Get<string>("COST_UNIT"); set => Set("COST_UNIT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Sequence { get => Get<int>("SEQUENCE"); set => Set("SEQUENCE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }
    }
}
