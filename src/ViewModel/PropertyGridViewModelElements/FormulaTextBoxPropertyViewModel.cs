using imos.Data;
using ElementManagerControl.Services;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Grid and CAM grid variants that add nothing to their base class.
    /// </summary>
    public class GridFormulaTextBoxPropertyViewModel : FormulaTextBoxPropertyViewModel
    {
    }

    public class CAMGridFormulaTextBoxPropertyViewModel : FormulaTextBoxPropertyViewModel
    {
    }
}
