// Stand-in for WPFFramework.Behaviors.Constraints.ITrackSelectionAble: a field view model that is told the text selection of its text box.
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;

namespace WPFFramework.Behaviors.Constraints
{
    public interface ITrackSelectionAble
    {
        Selection Selection { get; set; }

        IDevLevel DevLevel { get; set; }
    }
}
