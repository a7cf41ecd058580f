using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Switches the search of the folder tree on or off, e.g. while the tree shows only the
    /// records of a filter.
    /// </summary>
    public interface ISearchEnabledMessage : IMessage
    {
        bool IsEnabled { get; set; }
    }
}
