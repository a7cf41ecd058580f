// Stand-in for Telerik.Windows.DragDrop.GiveFeedbackEventArgs: the drag source may set the cursor.
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public class GiveFeedbackEventArgs : RoutedEventArgs
    {
        private readonly System.Windows.GiveFeedbackEventArgs _feedback;

        public GiveFeedbackEventArgs(RoutedEvent routedEvent, System.Windows.GiveFeedbackEventArgs feedback)
            : base(routedEvent, feedback.OriginalSource)
        {
            _feedback = feedback;
        }

        public void SetCursor(Cursor cursor)
        {
            _feedback.UseDefaultCursors = false;
            Mouse.SetCursor(cursor);
        }
    }
}
