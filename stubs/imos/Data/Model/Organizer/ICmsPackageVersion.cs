// Stand-in for imos.Data.Model.Organizer.ICmsPackageVersion: a record of table CMSPACKAGEVERSION of the host's database (see CmsPackageVersion).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsPackageVersion : IimosData
    {
    }
}
