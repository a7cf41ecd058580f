// Stand-in for WPFFramework.Behaviors.Model.Selection: the selected part of a text box's text.
namespace WPFFramework.Behaviors.Model
{
    public class Selection
    {
        public string Text { get; set; } = string.Empty;

        public int Start { get; set; }

        public int Length { get; set; }
    }
}
