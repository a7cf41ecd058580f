// Stand-in for imos.Data.Model.Organizer.Condition: a record of table CONDITION of the host's database (key NAME; NR its integer identity, which the addresses keep).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class Condition : ImosDataBase, ICondition
    {
        public Condition(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITION", "NAME") { }

        public System.Guid Id { get => Get<System.Guid>("ID"); set => Set("ID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }

        /// <summary>Adds the record as a row with the next number NR, as the database's identity does; -1 when its name is taken.</summary>
        public override int Insert()
        {
            Set("NR", Table.NextIdentity("NR"));
            return base.Insert();
        }
    }
}
