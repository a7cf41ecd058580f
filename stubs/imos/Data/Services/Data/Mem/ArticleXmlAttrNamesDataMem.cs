// Stand-in for imos.Data.Services.Data.Mem.ArticleXmlAttrNamesDataMem: the article XML attribute names, held in memory.
using imos.Data.Services.Data.Mem.Constraints;

namespace imos.Data.Services.Data.Mem
{
    public class ArticleXmlAttrNamesDataMem : IArticleXmlAttrNamesDataMem
    {
    }
}
