// Stand-in for imos.Data.Model.Conditions.Conditions: a record of table CONDITIONS of the host's database (key CONDITIONID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Conditions
{
    public class Conditions : ImosDataBase, IConditions
    {
        public Conditions(ISQLConnect sqlConnect) : base(sqlConnect, "CONDITIONS", "CONDITIONID") { }

        /// <summary>The highest CONDITIONID of the table; 0 when it is empty.</summary>

        public int GetMaxConditionId() => Table.Rows.Select(r => r.TryGetValue("CONDITIONID", out object v) && v != null ? Convert.ToInt32(v) : 0).DefaultIfEmpty(0).Max();
    }
}
