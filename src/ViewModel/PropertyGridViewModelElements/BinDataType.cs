/*
 * Enum naming the binary data kinds handled by the property grid.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public enum BinDataType
    {
        ICTSPP,
        RDL,
        CFG,
        RPT,
        REPORTS
    }
}
