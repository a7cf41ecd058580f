// Stand-in for WPFFramework.Services.imosAPIAutoCadInterface: the host API of the CAD host variant (its implementation is the host's).
namespace WPFFramework.Services
{
    public interface imosAPIAutoCadInterface : IimosAPIInterface
    {
    }
}
