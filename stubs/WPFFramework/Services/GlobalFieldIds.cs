// Stand-in for WPFFramework.Services.GlobalFieldIds: fields whose visibility the host decides (IimosAPIInterface.IsFieldVisible).
namespace WPFFramework.Services
{
    public enum GlobalFieldIds
    {
        SdvNcDetails,
        ArticleId
    }
}
