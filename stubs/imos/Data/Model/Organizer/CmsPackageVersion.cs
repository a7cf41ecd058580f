// Stand-in for imos.Data.Model.Organizer.CmsPackageVersion: a record of table CMSPACKAGEVERSION of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsPackageVersion : ImosDataBase, ICmsPackageVersion
    {
        public CmsPackageVersion(ISQLConnect sqlConnect) : base(sqlConnect, "CMSPACKAGEVERSION", "NAME") { }
    }
}
