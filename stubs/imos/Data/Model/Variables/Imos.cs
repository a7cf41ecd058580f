// Stand-in for imos.Data.Model.Variables.Imos: a record of table IMOS of the host's database (key TYP, NAME, ORDERID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Variables
{
    public class Imos : ImosDataBase, IImos
    {
        public Imos(ISQLConnect sqlConnect) : base(sqlConnect, "IMOS", "TYP", "NAME", "ORDERID") { }

        public string Family { get => Get<string>("FAMILY"); set => Set("FAMILY", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Optinfo { get => Get<string>("OPTINFO"); set => Set("OPTINFO", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }

        public string Wert { get => Get<string>("WERT"); set => Set("WERT", value); }

        public int Read(int typ, string name) => Read(Where("TYP", typ), Where("NAME", name));

        public int Read(int typ, string name, int orderId) => Read(Where("TYP", typ), Where("NAME", name), Where("ORDERID", orderId));

        /// <summary>The conditions that find this variable's row (its key values), for a later Update(parameters, where).</summary>

        public WhereTemplate[] BuildWhereListForUpdate() => TableKeys.Select(k => Where(k, Get<object>(k))).ToArray();

        /// <summary>A copy of the record with the same values.</summary>

        public Imos Clone()
                {
                    var copy = new Imos(SqlConnect);
                    foreach (string column in new[] { "TYP", "NAME", "ORDERID", "WERT", "OPTINFO" })
                        copy.Set(column, Get<object>(column));
                    return copy;
                }

        public enum EType
                {
                    UNDEFINED,
                    IMOS,
                    FAMILY,
                }
    }
}
