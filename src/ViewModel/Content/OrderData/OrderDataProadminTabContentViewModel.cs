/*
 * Wraps one order header property grid for a tab of the order window. The constructor fills it
 * from the order ID and locks it when asked. The window then drives it through receiver switching,
 * control settings, change checks and saving. Deinitialize disposes the grid and clears the field,
 * after which the null-conditional calls do nothing.
 */
using System.Collections.Generic;
using ElementManagerControl.ViewModel.Content.PropertyGridViewModel;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// Content of the order tab of the order window: the order header page of one order, read by
    /// its ID; a locked order is shown read only.
    /// </summary>
    public class OrderDataProadminTabContentViewModel : ViewModelBaseDisposable
    {
        private ProadminPropertyGridViewModel _proadminPropertyGrid;

        public OrderDataProadminTabContentViewModel(string orderName, int orderType, int orderId, bool orderIsLocked)
        {
            _proadminPropertyGrid = new ProadminPropertyGridViewModel();
            // The grid reads the order by its ID passed as text, so ID 42 becomes "42".
            _proadminPropertyGrid.FillPropertyGrid(orderId.ToString());
            if (orderIsLocked)
                _proadminPropertyGrid.DisableTheProperties();
        }

        /// <summary>The page the tab shows.</summary>
        public ViewModelBase ContentViewModel
        {
            get { return _proadminPropertyGrid; }
        }

        public void EnableReceiver()
        {
            _proadminPropertyGrid?.EnableReceiver();
        }

        public void DisableReceiver()
        {
            _proadminPropertyGrid?.DisableReceiver();
        }

        public Dictionary<string, bool> GetControlSettings()
        {
            return _proadminPropertyGrid.GetControlSettings();
        }

        public void SetControlSettings(Dictionary<string, bool> settings)
        {
            _proadminPropertyGrid.SetControlSettings(settings);
        }

        public bool GetDataChange()
        {
            return _proadminPropertyGrid != null && _proadminPropertyGrid.DataChanged;
        }

        public void SaveContent()
        {
            _proadminPropertyGrid.SaveData();
            // Clearing the change flag after writing makes GetDataChange report false until the
            // next edit.
            _proadminPropertyGrid.SetChange(false);
        }

        public void SaveAsContent(string newOrderName, int newTreeID, int quantity)
        {
            _proadminPropertyGrid.SaveAs(newOrderName, newTreeID, quantity);
            // The flag is cleared here too, so GetDataChange reports false after Save As as well.
            _proadminPropertyGrid.SetChange(false);
        }

        protected override void Deinitialize()
        {
            if (_proadminPropertyGrid != null)
            {
                _proadminPropertyGrid.Dispose();
                // Nulling the field makes GetDataChange return false and lets the receiver calls
                // skip once the grid is disposed.
                _proadminPropertyGrid = null;
            }
            base.Deinitialize();
        }
    }
}
