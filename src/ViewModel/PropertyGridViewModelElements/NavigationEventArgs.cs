/*
 * Event data whose only member is a private navigation message property that no code outside the
 * class can read.
 */
using ElementManagerControl.Services.Message;
using System;
using WPFFramework.HelperClassen;
using ElementManagerControl.View;
using imos.Base;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class NavigationEventArgs : EventArgs
    {
        private NavigateItemMessage Msg { get; set; }

    }
}
