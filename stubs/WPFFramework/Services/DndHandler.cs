// Stand-in for WPFFramework.Services.DndHandler: the drag-and-drop service of the folder trees.
namespace WPFFramework.Services
{
    public class DndHandler : IDndHandler
    {
    }
}
