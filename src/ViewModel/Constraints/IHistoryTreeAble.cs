/*
 * Contract for an object that can accept a history-tree value, returning a bool, or cancel.
 */
namespace ElementManagerControl.ViewModel.Constraints
{
    public interface IHistoryTreeAble
    {
        bool HistoryTreeAccept(string value);

        void HistoryTreeCancel();
    }
}
