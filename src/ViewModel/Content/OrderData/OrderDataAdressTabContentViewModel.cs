using System;
using System.Collections.Generic;
using ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements;
using imos.Data;
using imos.Data.Model.Auftragsdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// Content of the address tab of the order window: the address page of the order; a locked
    /// order is shown read only.
    /// </summary>
    public class OrderDataAdressTabContentViewModel : ViewModelBaseDisposable
    {
        private CmsIncidentAdressenPropertyGridViewModel _adressPropertyGrid;

        public OrderDataAdressTabContentViewModel(Proadmin order, bool orderIsLocked)
        {
            _adressPropertyGrid = new CmsIncidentAdressenPropertyGridViewModel();
            // The order's address is shown when it has one; otherwise a blank one for the order.
            var adress = new CmsIncidentAdress(order.SqlConnect);
            if (adress.Read(new WhereTemplate { ID = "ORDERID", Value = order.Id }) > 0)
                _adressPropertyGrid.FillPropertyGridByID(adress.Id.ToString());
            else
                _adressPropertyGrid.FillPropertyGridWithOrdername(order.Name, order.Id);
            if (orderIsLocked)
                _adressPropertyGrid.DisableGrid();
        }

        /// <summary>The page the tab shows.</summary>
        public ViewModelBase ContentViewModel
        {
            get { return _adressPropertyGrid; }
        }

        public void EnableReceiver()
        {
            _adressPropertyGrid?.EnableReceiver();
        }

        public void DisableReceiver()
        {
            _adressPropertyGrid?.DisableReceiver();
        }

        public Dictionary<string, bool> GetControlSettings()
        {
            return _adressPropertyGrid.GetControlSettings();
        }

        public void SetControlSettings(Dictionary<string, bool> settings)
        {
            _adressPropertyGrid.SetControlSettings(settings);
        }

        public bool GetDataChange()
        {
            return _adressPropertyGrid != null && _adressPropertyGrid.DataChanged;
        }

        /// <summary>Writes the shown address; a blank one is stored as a new address of the order.</summary>
        public void SaveContent()
        {
            CmsIncidentAdress adress = _adressPropertyGrid.Adress;
            if (adress == null)
                return;
            if (adress.Id == Guid.Empty)
            {
                adress.Id = Guid.NewGuid();
                adress.Insert();
            }
            else
            {
                adress.Update();
            }
            _adressPropertyGrid.SetChange(false);
        }

        public void SaveAsContent(string newOrderName, int newOrderID)
        {
            _adressPropertyGrid.SaveAs(newOrderName, newOrderID);
        }

        protected override void Deinitialize()
        {
            if (_adressPropertyGrid != null)
            {
                _adressPropertyGrid.Dispose();
                _adressPropertyGrid = null;
            }
            base.Deinitialize();
        }
    }
}
