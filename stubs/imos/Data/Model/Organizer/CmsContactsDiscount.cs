// Stand-in for imos.Data.Model.Organizer.CmsContactsDiscount: a record of table CMSCONTACTSDISCOUNT of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsContactsDiscount : ImosDataBase, ICmsContactsDiscount
    {
        public CmsContactsDiscount(ISQLConnect sqlConnect) : base(sqlConnect, "CMSCONTACTSDISCOUNT", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string adressId) => new CmsContactsDiscount(sqlConnect).Delete(Where("ADRESSID", adressId));
    }
}
