// Stand-in for imos.Data.Services.Data.Mem.Constraints.IArticleXmlAttrNamesDataMem: the article XML attribute names, held in memory.
namespace imos.Data.Services.Data.Mem.Constraints
{
    public interface IArticleXmlAttrNamesDataMem
    {
    }
}
