/*
 * Interface for objects that expose a settable field id.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    #region Core

    public interface IFieldIdable
    {
        string FieldId { get; set; }
    }

    #endregion
}
