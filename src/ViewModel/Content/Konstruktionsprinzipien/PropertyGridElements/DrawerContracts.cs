/*
 * Message that refreshes the drawer interactive control for a drawer side with a selection-mode
 * flag, plus callbacks reporting a chosen base or first edge by element index.
 */
using imos.Data.Model.Schubkasten;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
    public interface IRefreshDrawerInteractiveControlMessage : IMessage
    {
        IDRAnglelem DrawerSide { get; set; }
        bool SelectionMode { get; set; }
    }

    public delegate void SelectedBaseEdgeHandler(int iElement);

    public delegate void SelectedFirstEdgeHandler(int iElement);
}
