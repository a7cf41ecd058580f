/*
 * Routes a favorite picked in a favorite combo box field. Plan and folder-plan favorites go to a
 * LegacyFavoriteHandler. Every other type becomes a NavigateItemMessage, with the field as its
 * history-tree callback, sent through a message broker resolved from the service locator.
 * Exceptions are logged, not rethrown.
 */
using imos.Base;
using imos.MVVMHelper;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;
using EnumShare;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    public class EmFavoriteHandler : IFavoriteHandler
    {
        private IMessageBroker _messageBroker;
        private LegacyFavoriteHandler _legacyFavoriteHandler;

        /// <summary>
        /// Resolved on first access and cached for later calls.
        /// </summary>
        public IMessageBroker MessageBroker => _messageBroker ?? (_messageBroker = ServiceLocator.Resolve<IMessageBroker>());

        public LegacyFavoriteHandler LegacyFavoriteHandler
        {
            get { return _legacyFavoriteHandler ?? (_legacyFavoriteHandler = new LegacyFavoriteHandler()); }
            // Setting this replaces the lazily created default handler.
            set => _legacyFavoriteHandler = value;
        }

        public void Handle(FavoriteComboBoxPropertyViewModel field, FavoriteListType? favoriteType, string name)
        {
            try
            {
                if (favoriteType == FavoriteListType.Plan || favoriteType == FavoriteListType.FolderPlan)
                {
                    LegacyFavoriteHandler.Handle(field, favoriteType, name);
                    return;
                }

                // ReSharper disable once UseObjectOrCollectionInitializer
                var navigateItemMessage = new NavigateItemMessage();
                navigateItemMessage.HistoryTreeCallbackHandler = field;
                // A null favoriteType reaches this point and throws here; the catch below logs it.
                navigateItemMessage.CurrentType = EnumConverter.SelectedItemTypeByImosfavoritelistType(favoriteType.Value);
                navigateItemMessage.FieldId = field.FieldId;
                // Strips one leading '#', so "#Door" becomes "Door"; null or empty names pass
                // through unchanged.
                if (!String.IsNullOrEmpty(name) && name[0] == '#') name = name.Substring(1);
                navigateItemMessage.FolderItem = name;
                navigateItemMessage.NewOne = true;
                MessageBroker.TryReceive<INavigateItemMessage>(navigateItemMessage);
            }
            catch (Exception e)
            {
                imosLogging.Log(CoderE.imosOtherException,e);
            }
        }
    }
}
