// Stand-in for WPFFramework.Services.Message.IRefreshFieldImageMessage: a field tells the page the image that goes with its new value.
using System.Windows.Media;
using imos.MVVMHelper;

namespace WPFFramework.Services.Message
{
    public interface IRefreshFieldImageMessage : IMessage
    {
        ImageSource NewFieldImage { get; }
    }
}
