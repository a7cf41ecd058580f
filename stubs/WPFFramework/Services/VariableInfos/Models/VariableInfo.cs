// Stand-in for WPFFramework.Services.VariableInfos.Models.VariableInfo: the default, order and article value of a variable, and which of them are chosen.
namespace WPFFramework.Services.VariableInfos.Models
{
    public class VariableInfo
    {
        public string Vorgabe { get; set; }

        public string Order { get; set; }

        public string Article { get; set; }

        /// <summary>True when the article value differs between the articles.</summary>
        public bool ArticleVaries { get; set; }

        public bool IsOrderSelected { get; set; }

        public bool IsArticleSelected { get; set; }
    }
}
