/*
 * Contract for handling a named variable of a given list type for a field that can accept or
 * cancel history-tree values.
 */
using ElementManagerControl.ViewModel.Constraints;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints
{
    public interface IVarHandler
    {
        void Handle(IHistoryTreeAble field, string name, WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE type);
    }
}
