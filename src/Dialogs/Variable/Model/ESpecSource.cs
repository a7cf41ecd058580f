/*
 * Lists where a variable's value came from: unloaded specs are negative, the default is zero,
 * loaded specs are positive and user input is ten.
 */
namespace ElementManagerControl.Dialogs.Variable.Model
{
    public enum ESpecSource
    {
        eFromUnloadedDetailSpec = -2,
        eFromUnloadedGlobalSpec,
        eFromDefault,
        eFromGlobalSpec,
        eFromDetailSpec,
        eUser = 10,
    }
}
