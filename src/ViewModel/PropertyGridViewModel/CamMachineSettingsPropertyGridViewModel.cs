namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Settings of the CAM machines, held as rows of dynamic type (column DATATYPE of the setting
    /// records), each edited by a field of its type.
    /// </summary>
    public class CamMachineSettingsPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// The type of a setting's value: text (String, Double, Path, Function), a check box (Bool)
        /// or a choice among entries (Entry).
        /// </summary>
        public enum DynamicDataTypes
        {
            String,
            Double,
            Bool,
            Entry,
            Path,
            Function,
        }
    }
}
