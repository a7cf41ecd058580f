namespace ElementManagerControl.Model
{
    /// <summary>
    /// The item that the OK button of the ribbon bar hands back to the host (see OKButtonEvent).
    /// </summary>
    public class CallbackItemInfo
    {
    }
}
