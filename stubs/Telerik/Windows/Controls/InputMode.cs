// Stand-in for Telerik.Windows.Controls.InputMode: what a date-time picker edits.
namespace Telerik.Windows.Controls
{
    public enum InputMode
    {
        DatePicker,
        TimePicker,
        DateTimePicker
    }
}
