using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Sent when the value column of the property grid was resized; the receivers read GridColumnSizeChange.ActialWidth.
    /// </summary>
    public interface IGridColumnSizeChange : IMessage
    {
    }
}
