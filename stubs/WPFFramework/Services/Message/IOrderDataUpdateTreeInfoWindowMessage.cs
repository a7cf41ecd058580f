// Stand-in for WPFFramework.Services.Message.IOrderDataUpdateTreeInfoWindowMessage: the order shown in the order window changed.
using imos.Data.Model.Auftragsdaten;
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IOrderDataUpdateTreeInfoWindowMessage : IMessage
    {
        Proadmin Order { get; }
    }
}
