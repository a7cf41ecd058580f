// Stand-in for imos.Data.Model.Conditions.ConditionPrinciple: a record of table CONDITIONPRINCIPLE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class ConditionPrinciple : ImosDataBase, IConditionPrinciple
    {
        public ConditionPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONPRINCIPLE", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int CondType { get => Get<int>("CONDTYPE"); set => Set("CONDTYPE", value); }

        public int ConditionId { get => Get<int>("CONDITIONID"); set => Set("CONDITIONID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
