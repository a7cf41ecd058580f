/*
 * Lists the commands a ribbon bar button can send in a RibbonBarCommandMessage; NONE is first, so
 * it is the enum's default value of zero.
 */
namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// The commands of the ribbon bar's buttons.
    /// </summary>
    public enum RIBBON_BAR_COMMAND
    {
        NONE,
        HELP,
        ABOUT,
        SAVE_ELEMENT,
        SAVE_AS_ELEMENT,
        DELETE,
        RENAME,
        NEW_ORDER,
        NEW_VARIABLE,
        NEW_VARIABLE_FAMILY,
        FAVOURITE,
        REFRESH_VIEW,
        ELEMENT_PREVIEW,
        FEEDBACK,
        FXFLink,
        CREATE_CATALOG,
        SHOW_FILTER_ON_ARTIKELWERT_PREVIEW,
    }
}
