// Stand-in for imos.Data.Model.Organizer.CmsPackageVersionCollection: the rows of table CMSPACKAGEVERSION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsPackageVersionCollection : ImosCollection<ICmsPackageVersion>
    {
        public CmsPackageVersionCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CmsPackageVersion(c)) { }

        public int FillimosDataCollection(string name) => FillimosDataCollection(Where("NAME", name));
    }
}
