// Stand-in for imos.Data.Model.SQLFieldDictionaryCompareDiff: the difference of a field between an imported record and the stored one (no member is used).
namespace imos.Data.Model
{
    public class SQLFieldDictionaryCompareDiff
    {
    }
}
