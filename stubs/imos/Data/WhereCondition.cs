// Stand-in for imos.Data.WhereCondition: how a WhereTemplate compares its column; every equality spelling the code uses means "=".
namespace imos.Data
{
    public enum WhereCondition
    {
        EQUAL,
        Equal,
        equal,
        Equals,
        EQUALLY,
        IS_EQUAL,
        EXPLICIT_EQUAL,
        AND,
        OR,
        IN,
        GreaterThanOrEquals,
        LessThanOrEqual,
    }
}
