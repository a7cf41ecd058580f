// Stand-in for WPFFramework.ViewModel.ICopyPasteFunctionality: a view model whose value can be copied and pasted.
namespace WPFFramework.ViewModel
{
    public interface ICopyPasteFunctionality
    {
        /// <summary>The key of the value in a copy-paste dictionary.</summary>
        string UniqueId { get; }

        bool IsCopyValueEnabled { get; }

        object GetCopyPasteValue();

        void SetCopyPasteValue(object value);
    }
}
