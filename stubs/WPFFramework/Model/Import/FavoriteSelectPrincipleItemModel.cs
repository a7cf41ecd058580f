// Stand-in for WPFFramework.Model.Import.FavoriteSelectPrincipleItemModel: an entry of the list of principles to pick from.
namespace WPFFramework.Model.Import
{
    public class FavoriteSelectPrincipleItemModel
    {
        public string PrincipleName { get; set; }

        public string PrincipleComment { get; set; }
    }
}
