// Stand-in for imos.Data.Model.Organizer.ICmsContactsDiscount: a record of table CMSCONTACTSDISCOUNT of the host's database (see CmsContactsDiscount).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsContactsDiscount : IimosData
    {
    }
}
