// Stand-in for imos.Data.Model.Organizer.CmsContactsDiscountCollection: the rows of table CMSCONTACTSDISCOUNT.
using System.Collections.ObjectModel;

namespace imos.Data.Model.Organizer
{
    public class CmsContactsDiscountCollection : ImosCollection<CmsContactsDiscount>
    {
        public CmsContactsDiscountCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CmsContactsDiscount(c)) { }

        /// <summary>The discounts of one owner (ADRESSID).</summary>
        public ObservableCollection<CmsContactsDiscount> GetimosDataCollection(string adressId) => GetimosDataCollection(ImosDataBase.Where("ADRESSID", adressId));
    }
}
