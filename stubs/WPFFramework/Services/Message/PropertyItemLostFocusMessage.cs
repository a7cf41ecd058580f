// Stand-in for WPFFramework.Services.Message.PropertyItemLostFocusMessage: names the field of a property grid that lost the focus.
using WPFFramework.ViewModel;

namespace WPFFramework.Services.Message
{
    public class PropertyItemLostFocusMessage : IPropertyItemLostFocusMessage
    {
        public BasePropertyViewModel FocusedItem { get; set; }
    }
}
