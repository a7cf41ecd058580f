// Stand-in for WPFFramework.HelperClassen.Database.DatabaseHelper: name look-ups for orders, projects and production orders in the order tables (PROADMIN, PRODUCTIONORDER).
using System;
using System.Linq;
using imos.Data;

namespace WPFFramework.HelperClassen.Database
{
    public class DatabaseHelper
    {
        private readonly ISQLConnect _sqlConnect;

        public DatabaseHelper(ISQLConnect sqlConnect)
        {
            _sqlConnect = sqlConnect;
        }

        /// <summary>True when an order of that name exists; orderId gets its ID, elementCount the number of orders of that name.</summary>
        public bool OrderExists(string name, int type, int parentId, ref int orderId, ref int elementCount)
        {
            var rows = ImosTableStore.Table("PROADMIN").Select(ImosDataBase.Where("NAME", name));
            elementCount = rows.Count;
            if (rows.Count == 0)
                return false;
            orderId = Convert.ToInt32(rows.First()["ID"]);
            return true;
        }

        /// <summary>True when the order tree holds an entry of that name and type under the parent (PRODUCTIONID).</summary>
        public bool FolderExists(string name, int type, int parentId)
        {
            return ImosTableStore.Table("PROADMIN").Select(ImosDataBase.Where("NAME", name), ImosDataBase.Where("TYPE", type), ImosDataBase.Where("PRODUCTIONID", parentId)).Count > 0;
        }

        /// <summary>True when a production order of that name exists.</summary>
        public bool ProductionOrderExists(string name)
        {
            return ImosTableStore.Table("PRODUCTIONORDER").Select(ImosDataBase.Where("NAME", name)).Count > 0;
        }
    }
}
