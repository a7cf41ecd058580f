/*
 * Event argument type whose only added data is one settable integer, Count.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public class RemoveItemArgs:EventArgs
    {
        public int Count { get; set; }
    }
}
