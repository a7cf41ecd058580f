using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message: its receivers rebind the file-name grid of a document layout.
    /// </summary>
    public interface IDocmanFileNameGridRebindMessage : IMessage
    {
    }
}
