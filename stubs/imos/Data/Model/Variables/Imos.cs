// Stand-in for imos.Data.Model.Variables.Imos: a variable (table IMOS); a variable of type FAMILY is a folder of variables.
namespace imos.Data.Model.Variables
{
    public class Imos : ImosDataBase, IImos
    {
        public enum EType
        {
            UNDEFINED = -1,
            IMOS = 0,
            FAMILY = 30,
        }

        public Imos(ISQLConnect sqlConnect) : base(sqlConnect, "IMOS", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
        public string Wert { get => Get<string>("WERT"); set => Set("WERT", value); }
        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }
        public string Family { get => Get<string>("FAMILY"); set => Set("FAMILY", value); }
        public string Optinfo { get => Get<string>("OPTINFO"); set => Set("OPTINFO", value); }
        public string Category { get => Get<string>("CATEGORY"); set => Set("CATEGORY", value); }
        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public int Read(int typ, string name) => Read(Where("TYP", typ), Where("NAME", name));

        public int Read(int typ, string name, int orderId) => Read(Where("TYP", typ), Where("NAME", name), Where("ORDERID", orderId));

        /// <summary>The conditions that find this variable's row (its key values), for a later Update(parameters, where).</summary>
        public WhereTemplate[] BuildWhereListForUpdate() => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(TableKeys, k => Where(k, GetValue(k))));

        /// <summary>Writes all columns to the rows that match the conditions (e.g. BuildWhereListForUpdate taken before a rename); the number of rows changed.</summary>
        public int Update(params WhereTemplate[] whereList) => Update(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(Columns, c => new ParameterTemplate { ID = c, Value = GetValue(c) })), whereList);

        /// <summary>A copy of the record with the same values.</summary>
        public Imos Clone()
        {
            var copy = new Imos(SqlConnect);
            foreach (string column in Columns)
                copy.Set(column, GetValue(column));
            return copy;
        }
    }
}
