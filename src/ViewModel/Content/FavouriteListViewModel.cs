using EnumShare;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content
{
    /// <summary>
    /// The favourites panel of an editor: the favourite list of one kind and the image of its entries.
    /// </summary>
    public class FavouriteListViewModel : ViewModelBaseTranslate
    {
        public FavouriteListViewModel(FavoriteListType listType, string imageResource)
        {
            ListType = listType;
            ImageResource = imageResource;
        }

        public FavoriteListType ListType { get; private set; }

        /// <summary>The ImageResources name of the entries' image.</summary>
        public string ImageResource { get; private set; }
    }
}
