// Stand-in for imos.Data.WhereType: how a WhereTemplate joins the ones before it (AND unless OR).
namespace imos.Data
{
    public enum WhereType
    {
        AND,
        And,
        OR,
        EQUAL,
        INTEGER,
    }
}
