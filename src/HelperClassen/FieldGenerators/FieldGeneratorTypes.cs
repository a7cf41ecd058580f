/*
 * Declares shared field-generator types: article XML field kinds, a data-changed event signature
 * and a favorite handler contract.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    public enum ARTICLE_XML_FIELD_TYPE
    {
        /// <summary>
        /// TEXT starts at one, so zero is not a named field type; IMAGE, NUM and BOOL follow as 2,
        /// 3 and 4.
        /// </summary>
        TEXT = 1,
        IMAGE,
        NUM,
        BOOL,
    }

    public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);

    public interface IFavoriteHandler
    {
        void Handle(FavoriteComboBoxPropertyViewModel field, EnumShare.FavoriteListType? favoriteType, string name);
    }
}
