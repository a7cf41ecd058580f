// Stand-in for WPFFramework.Behaviors.Constraints.ITrackSelectionAble: a field view model that is told the text selection of its text box.
namespace WPFFramework.Behaviors.Constraints
{
    public interface ITrackSelectionAble
    {
    }
}
