using System.Collections.Generic;
using System.Linq;
using EnumShare;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content
{
    /// <summary>
    /// The favourites panel of an editor: the favourite list of one kind and the image of its entries.
    /// </summary>
    public class FavouriteListViewModel : ViewModelBaseTranslate
    {
        private DataListElement _selectedFavourite;

        public FavouriteListViewModel(FavoriteListType listType, string imageResource)
        {
            ListType = listType;
            ImageResource = imageResource;
            if (_messageBroker != null)
                _messageBroker.AddReceiver<IFavoriteComboBoxItemsChangedMessage>(OnFavoritesChanged);
        }

        public FavoriteListType ListType { get; private set; }

        /// <summary>The ImageResources name of the entries' image.</summary>
        public string ImageResource { get; private set; }

        /// <summary>The favourites of the kind (IimosFavoriteList), the one chosen last first.</summary>
        public IEnumerable<DataListElement> Favourites
        {
            get
            {
                IimosFavoriteList favoriteList;
                return ServiceLocator.TryResolve(out favoriteList) ? favoriteList.GetList(ListType) : Enumerable.Empty<DataListElement>();
            }
        }

        /// <summary>The chosen favourite; its record is selected in the editor's tree.</summary>
        public DataListElement SelectedFavourite
        {
            get { return _selectedFavourite; }
            set
            {
                SetProperty(ref _selectedFavourite, value, () => SelectedFavourite);
                if (value != null && _messageBroker != null)
                    _messageBroker.TryReceive<IFindAndSelectFolderItemMessage>(new FindAndSelectFolderItemMessage { Name = value.Name, SelModeFavorite = true });
            }
        }

        /// <summary>The ribbon's FAVOURITE changed the list of this kind.</summary>
        private void OnFavoritesChanged(IFavoriteComboBoxItemsChangedMessage message)
        {
            if (message.FavoriteType == ListType)
                OnPropertyChanged(() => Favourites);
        }

        protected override void Deinitialize()
        {
            if (_messageBroker != null)
                _messageBroker.RemoveReceiver<IFavoriteComboBoxItemsChangedMessage>(OnFavoritesChanged);
            base.Deinitialize();
        }
    }
}
