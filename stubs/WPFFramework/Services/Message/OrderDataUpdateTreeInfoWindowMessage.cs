// Stand-in for WPFFramework.Services.Message.OrderDataUpdateTreeInfoWindowMessage: the order shown in the order window changed.
using imos.Data.Model.Auftragsdaten;

namespace WPFFramework.Services.Message
{
    public class OrderDataUpdateTreeInfoWindowMessage : IOrderDataUpdateTreeInfoWindowMessage
    {
        public Proadmin Order { get; set; }
    }
}
