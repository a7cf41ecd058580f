// Stand-in for imos.Data.Model.PXM.CamDlToolTypeCollection: the rows of table CAMDLTOOLTYPE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolTypeCollection : ImosCollection<ICamDlToolType>
    {
        public CamDlToolTypeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlToolType(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetToolTypeNameList() => ToNameList(GetimosDataCollection());
    }
}
