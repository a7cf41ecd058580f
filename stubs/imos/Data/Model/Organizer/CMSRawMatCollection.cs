// Stand-in for imos.Data.Model.Organizer.CMSRawMatCollection: the rows of table CMSRAWMAT.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CMSRawMatCollection : ImosCollection<ICMSRawMat>
    {
        public CMSRawMatCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CMSRawMat(c)) { }

        public ObservableCollection<ICMSRawMat> GetimosDataCollection(string name, float thk) => GetimosDataCollection(Where("IMOSMATID", name), Where("H", thk));

        public static int Delete(ISQLConnect sqlConnect, string name) => new CMSRawMatCollection(sqlConnect).DeleteAll(Where("IMOSMATID", name));
    }
}
