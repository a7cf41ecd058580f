/*
 * Declares an interactive-control change delegate and a reference enum.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls;
using imos.MVVMHelper;
using IOStream = System.IO.Stream;
using UriKind = System.UriKind;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public delegate void InteractiveControlPropertyChangedEvent(params InteractiveControlProperty[] list);

    /// <summary>
    /// Each member's value is the code of its letter, so casting to char gives 'I', 'C' or 'O'.
    /// </summary>
    public enum RefEnum
    {
        Inside = 'I',
        Center = 'C',
        Outside = 'O'
    }
}
