// Stand-in for WPFFramework.Services.IDndHandler: the drag-and-drop service of the folder trees.
namespace WPFFramework.Services
{
    public interface IDndHandler
    {
    }
}
