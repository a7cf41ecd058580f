// Stand-in for imos.Data.WhereTemplate: one condition of a WHERE clause (column ID, Value, condition, join type).
namespace imos.Data
{
    public class WhereTemplate
    {
        public string ID { get; set; }

        public object Value { get; set; }

        public WhereCondition condition { get; set; }

        public WhereType type { get; set; }
    }
}
