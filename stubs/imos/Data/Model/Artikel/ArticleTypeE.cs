// Stand-in for imos.Data.Model.Artikel.ArticleTypeE: the kinds of article (column TYPE of table ARTICLES).
namespace imos.Data.Model.Artikel
{
    public enum ArticleTypeE
    {
        ZUKAUF,
        EDIS_VARIO,
        EDIS_OWN,
        EDIS_ADV,
    }
}
