
/*
 * Enums classifying logic classes and the operations a logic condition can use.
 */
namespace HelperClassen.XML_Logic
{
    public enum LOGIC_CLASS_TYPE
    {
        LCT_BASIS,
        LCT_BASIS_LOGIC,
        LCT_TRACE,
        LCT_VALIDATE,
        LCT_COMMAND,

        LCT_LOGIC,
        LCT_BASIS_LIST,
        LCT_LOGIC_LIST,
        LCT_COMMAND_LIST,

        LCT_IF,
    }

    /// <summary>
    /// Comparison operators come first and the logical AND, NOT and OR follow, with LOT_NONE as the
    /// default zero value.
    /// </summary>
    public enum LOGIC_OPERATION_TYPE
    {
        LOT_NONE,

        LOT_EQ,                     // ==
        LOT_NEQ,                    // !=
        LOT_LT,                     // <
        LOT_GT,                     // >
        LOT_LTEQ,                   // <=
        LOT_GTEQ,                   // >=

        LOT_AND,
        LOT_NOT,
        LOT_OR
    }
}
