namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Marker message with no data; sending it tells the file-name grid to rebind.
    /// </summary>
    public class DocmanFileNameGridRebindMessage : IDocmanFileNameGridRebindMessage
    {
    }
}
