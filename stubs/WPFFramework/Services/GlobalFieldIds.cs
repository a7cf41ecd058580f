// Stand-in for WPFFramework.Services.GlobalFieldIds: the fields whose visibility the host decides.
namespace WPFFramework.Services
{
    public enum GlobalFieldIds
    {
        SdvNcDetails,
        ArticleId,
    }
}
