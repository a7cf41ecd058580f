// Stand-in for WPFFramework.HelperClassen.MessageBoxHelper: shows a WPF message box over the registered owner window.
using System.Collections.Generic;
using System.Windows;

namespace WPFFramework.HelperClassen
{
    public class MessageBoxHelper
    {
        private static readonly Stack<Window> _savedOwners = new Stack<Window>();
        private static Window _owner;

        private readonly string _caption;
        private readonly string _text;
        private readonly MessageBoxImage _image;

        /// <param name="identifier">Names the question for the host; the stand-in does not use it.</param>
        public MessageBoxHelper(string caption, string text, MessageBoxImage image, string identifier = null)
        {
            _caption = caption;
            _text = text;
            _image = image;
        }

        /// <summary>Makes <paramref name="owner"/> the window over which the boxes are shown.</summary>
        public static void RegisterOwner(Window owner)
        {
            _owner = owner;
        }

        /// <summary>Saves the current owner, to be brought back by RestoreOwner.</summary>
        public static void PushCurrentOwner()
        {
            _savedOwners.Push(_owner);
        }

        public static void RestoreOwner()
        {
            _owner = _savedOwners.Count > 0 ? _savedOwners.Pop() : null;
        }

        public MessageBoxResult ShowOKBox()
        {
            return Show(MessageBoxButton.OK);
        }

        public MessageBoxResult ShowYesNoBox()
        {
            return Show(MessageBoxButton.YesNo);
        }

        public MessageBoxResult ShowYesNoCancelBox()
        {
            return Show(MessageBoxButton.YesNoCancel);
        }

        private MessageBoxResult Show(MessageBoxButton buttons)
        {
            return _owner != null
                ? MessageBox.Show(_owner, _text, _caption, buttons, _image)
                : MessageBox.Show(_text, _caption, buttons, _image);
        }
    }
}
