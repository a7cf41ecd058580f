// Stand-in for WPFFramework.Services.TelerikLocalizationService: gives the Telerik controls their texts in the user's language; the stand-in keeps Telerik's own texts.
using Telerik.Windows.Controls;

namespace WPFFramework.Services
{
    public class TelerikLocalizationService : LocalizationManager
    {
    }
}
