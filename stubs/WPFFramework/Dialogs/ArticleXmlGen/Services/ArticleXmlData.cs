// Stand-in for WPFFramework.Dialogs.ArticleXmlGen.Services.ArticleXmlData: the host's article XML generator; its table of element kinds per variable type is not available, so every variable type gets the kind of value sets (TYP, OPT).
using System;
using imos.Data.Services.Data;
using WPFFramework.HelperClassen;

namespace WPFFramework.Dialogs.ArticleXmlGen.Services
{
    public static class ArticleXmlData
    {
        public static Tuple<ArticleXmlElementsData.TYPE, ArticleXmlElementsData.VALUE_TYPE> GetTypes(IMOSVARIABLELIST_TYPE varType)
        {
            return Tuple.Create(ArticleXmlElementsData.TYPE.TYP, ArticleXmlElementsData.VALUE_TYPE.OPT);
        }
    }
}
