// Stand-in for imos.Data.Model.Organizer.Workplandef: a work plan (table WORKPLANDEF, key ID).
using System;
using System.Linq;

namespace imos.Data.Model.Organizer
{
    public class Workplandef : ImosDataBase, IWorkplandef
    {
        public Workplandef(ISQLConnect sqlConnect) : base(sqlConnect, "WORKPLANDEF", "ID") { }

        public int AddType { get => Get<int>("ADDTYPE"); set => Set("ADDTYPE", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int ConditionID { get => Get<int>("CONDITIONID"); set => Set("CONDITIONID", value); }

        public int ID { get => Get<int>("ID"); set => Set("ID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Sequence { get => Get<int>("SEQUENCE"); set => Set("SEQUENCE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        /// <summary>The ID of the work plan of that name; -1 when there is none.</summary>
        public int GetIdWorkPlan(ISQLConnect sqlConnect, string name)
        {
            var row = ImosTableStore.Table(TableName).Select(Where("NAME", name)).FirstOrDefault();
            return row == null ? -1 : Convert.ToInt32(row["ID"]);
        }
    }
}
