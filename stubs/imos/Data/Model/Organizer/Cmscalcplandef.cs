// Stand-in for imos.Data.Model.Organizer.Cmscalcplandef: a record of table CMSCALCPLANDEF of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class Cmscalcplandef : ImosDataBase, ICmscalcplandef
    {
        public Cmscalcplandef(ISQLConnect sqlConnect) : base(sqlConnect, "CMSCALCPLANDEF", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int WorkPlanID { get => Get<int>("WORKPLANID"); set => Set("WORKPLANID", value); }
    }
}
