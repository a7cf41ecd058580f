using System;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
    /// <summary>
    /// Expander with the discount list of an address (rows of CMSCONTACTSDISCOUNT whose ADRESSID
    /// is the owner's key). The list of an order's address is the one of the address it was made
    /// from; SaveNewItems stores it under the new owner.
    /// </summary>
    public class AdressenExpanderPropertyViewModel : GroupPropertyViewModel
    {
        protected ISQLConnect _sqlConnect;
        private readonly string _ownerKey;
        private bool _isGridEnabled = true;

        public AdressenExpanderPropertyViewModel(object ownerKey, bool isIncidentAdress)
        {
            ServiceLocator.TryResolve(out _sqlConnect);
            _ownerKey = Convert.ToString(ownerKey);
            IsIncidentAdress = isIncidentAdress;
            Label = "Rabatte";
            IsExpanded = true;
            DiscountItems = new CmsContactsDiscountCollection(_sqlConnect).GetimosDataCollection(_ownerKey);
        }

        /// <summary>True for the address of an order.</summary>
        public bool IsIncidentAdress { get; private set; }

        /// <summary>The discounts the grid shows.</summary>
        public ObservableCollection<CmsContactsDiscount> DiscountItems { get; private set; }

        public bool IsGridEnabled
        {
            get { return _isGridEnabled; }
            set { SetProperty(ref _isGridEnabled, value, () => IsGridEnabled); }
        }

        public void DisableGrid()
        {
            IsGridEnabled = false;
        }

        /// <summary>Replaces the stored discounts of the owner by the shown ones.</summary>
        public void SaveItems()
        {
            CmsContactsDiscount.Delete(_sqlConnect, _ownerKey);
            SaveNewItems(_ownerKey);
        }

        public void SaveNewItems(Guid newOwnerId)
        {
            SaveNewItems(newOwnerId.ToString());
        }

        /// <summary>Stores the shown discounts under another owner.</summary>
        public void SaveNewItems(string newOwnerKey)
        {
            foreach (CmsContactsDiscount discount in DiscountItems)
            {
                discount.AdressId = newOwnerKey;
                discount.Insert();
            }
        }
    }
}
