// Stand-in for imos.MVVMHelper.IUIDispatcher: the UI thread's dispatcher and the window that owns the dialogs.
using System;
using System.Windows.Threading;

namespace imos.MVVMHelper
{
    public interface IUIDispatcher
    {
        Dispatcher Dispatcher { get; set; }

        System.Windows.Window Window { get; set; }

        IntPtr WindowHandle { get; }
    }
}
