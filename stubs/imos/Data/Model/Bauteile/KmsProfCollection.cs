// Stand-in for imos.Data.Model.Bauteile.KmsProfCollection: the rows of table KMSPROF.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsProfCollection : ImosCollection<IKmsProf>
    {
        public KmsProfCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new KmsProf(c)) { }

        public KmsProfCollection(ISQLConnect sqlConnect, string kmsName) : base(sqlConnect, c => new KmsProf(c), Where("KMSNAME", kmsName)) { }
    }
}
