// Stand-in for imos.MVVMHelper.UIDispatcher: holds the UI dispatcher and owner window; WindowHandle is the window's handle.
using System;
using System.Windows.Interop;
using System.Windows.Threading;

namespace imos.MVVMHelper
{
    public class UIDispatcher : IUIDispatcher
    {
        public Dispatcher Dispatcher { get; set; } = Dispatcher.CurrentDispatcher;

        public System.Windows.Window Window { get; set; }

        public IntPtr WindowHandle
        {
            get { return Window == null ? IntPtr.Zero : new WindowInteropHelper(Window).Handle; }
        }
    }
}
