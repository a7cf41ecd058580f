// Stand-in for WPFFramework.Services.imosGenAPIInterface: the host API of the drawing-engine host variant (its implementation is the host's).
namespace WPFFramework.Services
{
    public interface imosGenAPIInterface : IimosAPIInterface
    {
        bool IsInitCore { get; }

        bool IsLibraryLoaded { get; }
    }
}
