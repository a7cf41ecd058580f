/*
 * Opens a favorite list for a favorite combo box and feeds the result back into the field.
 * Connection-point and default-connection lists go to LegacyFavoriteHandler. Every other type is
 * converted to a folder item type and passed by reference, together with the name, to the element
 * manager service. A true result accepts the possibly changed name and reloads the items; a false
 * result cancels the field's history-tree selection.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.MVVMHelper;
using WPFFramework.Dialogs;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    public class DialogFavoriteHandler : IFavoriteHandler
    {
        LegacyFavoriteHandler _legacyFavoriteHandler;

        /// <summary>
        /// Created on first read when nothing was assigned; the setter allows supplying another
        /// instance.
        /// </summary>
        public LegacyFavoriteHandler LegacyFavoriteHandler { 
            get 
            {
                if (_legacyFavoriteHandler == null)
                    _legacyFavoriteHandler = new LegacyFavoriteHandler();

                return _legacyFavoriteHandler;
            } 
            set
            { 
                _legacyFavoriteHandler = value;
            } 
        }

        public void Handle(FavoriteComboBoxPropertyViewModel field, EnumShare.FavoriteListType? favoriteType, string name)
        {
            try
            {
                if (favoriteType == EnumShare.FavoriteListType.ConnectionPoint ||
                    favoriteType == EnumShare.FavoriteListType.ConnDefault)
                {
                    // Calls the LegacyFavoriteHandler, because ElementManager does not support this FavoriteListType
                    LegacyFavoriteHandler.Handle(field, favoriteType, name);
                }
                else
                {
                    // A null favoriteType reaches this branch and fails at .Value, so it ends in
                    // the catch below and is only logged.
                    imosLogging.Log(CoderE.CONTROLS_GENERAL, SeverityE.INFO, string.Format("Öffne Favoritenliste '...' name: {0}; favoriteType: {1}", name, favoriteType.Value));

                    // Handle all other cases to ElementManager
                    var folderItemType = EnumConverter.FolderItemTypeBySelectedItemType(EnumConverter.SelectedItemTypeByImosfavoritelistType((EnumShare.FavoriteListType)favoriteType), name);
                    // Both arguments are passed by ref, so after a true result name holds whatever
                    // the element manager returned, and that value is what the field accepts.
                    if (ServiceLocator.Resolve<ICallElementManager>().CallElementManager(ref name, ref folderItemType))
                    {
                        imosLogging.Log(CoderE.CONTROLS_GENERAL, SeverityE.INFO, string.Format("Ergebnis Favoritenliste '...' name: {0}; folderItemType: {1}", name, folderItemType));

                        field.HistoryTreeAccept(name);
                        field.UpdateItemsPublic();
                    }
                    else
                    {
                        field.HistoryTreeCancel();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors, including a failure to resolve ICallElementManager, are logged and not
                // rethrown.
                imosLogging.Log(CoderE.CONTROLS_GENERAL, ex);
            }
        }
    }
}
