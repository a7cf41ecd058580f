// Stand-in for imos.Data.Model.Bauteile.KmsCollection: the rows of table KMS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsCollection : ImosCollection<IKms>
    {
        public KmsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Kms(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
