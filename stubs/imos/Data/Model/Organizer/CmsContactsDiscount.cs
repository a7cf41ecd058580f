// Stand-in for imos.Data.Model.Organizer.CmsContactsDiscount: a record of table CMSCONTACTSDISCOUNT of the host's database (key ADRESSID, NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsContactsDiscount : ImosDataBase, ICmsContactsDiscount
    {
        public CmsContactsDiscount(ISQLConnect sqlConnect) : base(sqlConnect, "CMSCONTACTSDISCOUNT", "ADRESSID", "NAME") { }

        /// <summary>The owner of the discount (an address ID, or the name of a calculation principle).</summary>
        public string AdressId { get => Get<string>("ADRESSID"); set => Set("ADRESSID", value); }

        public static int Delete(ISQLConnect sqlConnect, string adressId) => new CmsContactsDiscount(sqlConnect).Delete(Where("ADRESSID", adressId));
    }
}
