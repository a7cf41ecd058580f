
/*
 * Enum naming the operator kinds the XML logic distinguishes.
 */
namespace HelperClassen.XML_Logic
{
    public enum OPERATOR_TYPE
    {
        OT_BASIS,
        OT_FIELD,
        OT_BUTTON,
        OT_ITEM,
        OT_CALC,
        OT_ART_VAR,
        OT_LIN_DIV,
        OT_MESSAGEBOX
    }
}
