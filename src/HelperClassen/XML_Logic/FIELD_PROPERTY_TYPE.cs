/*
 * Enum of the field properties that the XML logic can address, such as value, limits, images,
 * state flags and item lists.
 */
using WPFFramework.ViewModel;

namespace HelperClassen.XML_Logic
{
    public enum FIELD_PROPERTY_TYPE
    {
        FPT_NONE,
        FPT_VALUE,
        FPT_MIN,
        FPT_MAX,
        FPT_IMAGE1,
        FPT_IMAGE2,
        FPT_VISIBLE,
        FPT_ACTIVE,
        FPT_LOCKED,
        FPT_CHANGED,
        FPT_LAST,
        FPT_ITEM_LIST,
        FPT_INFO1_LIST,
        FPT_INFO2_LIST,
        FPT_INFO,
        FPT_IS_GLOBAL_VISIBLE
    }
}
