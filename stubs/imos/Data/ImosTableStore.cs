// Stand-in for the host's database: the in-memory tables that the record types (ImosDataBase) read and write, one per TableName, shared by the process.
using System;
using System.Collections.Generic;

namespace imos.Data
{
    public static class ImosTableStore
    {
        private static readonly Dictionary<string, ImosTable> _tables = new Dictionary<string, ImosTable>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The table of that name; an empty one is made on first use.</summary>
        public static ImosTable Table(string tableName)
        {
            lock (_tables)
            {
                if (!_tables.TryGetValue(tableName, out ImosTable table))
                    _tables.Add(tableName, table = new ImosTable(tableName));
                return table;
            }
        }

        /// <summary>Drops every table, e.g. between tests.</summary>
        public static void Clear()
        {
            lock (_tables)
                _tables.Clear();
        }
    }
}
