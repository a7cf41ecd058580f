/*
 * Carries an IDRAnglelem in DrawerSide and a SelectionMode flag, both freely settable, as an
 * IRefreshDrawerInteractiveControlMessage.
 */
using imos.Data.Model.Schubkasten;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
	public class RefreshDrawerInteractiveControlMessage : IRefreshDrawerInteractiveControlMessage
	{
		public IDRAnglelem DrawerSide { get; set; }

		public bool SelectionMode { get; set; }
	}
}
