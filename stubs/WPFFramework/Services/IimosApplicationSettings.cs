// Stand-in for WPFFramework.Services.IimosApplicationSettings: the host's settings with the options of the element manager.
using imos.MVVMHelper;

namespace WPFFramework.Services
{
    public interface IimosApplicationSettings : IApplicationSettings
    {
        /// <summary>Whether the selection lists offer the user's favourites.</summary>
        bool EnableFavorites { get; }
    }
}
