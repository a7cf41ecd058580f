// Stand-in for WPFFramework.Services.Message.PropertyItemFocusedMessage: names the field of a property grid that got the focus.
using WPFFramework.ViewModel;

namespace WPFFramework.Services.Message
{
    public class PropertyItemFocusedMessage : IPropertyItemFocusedMessage
    {
        public BasePropertyViewModel FocusedItem { get; set; }
    }
}
