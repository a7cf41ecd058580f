// Stand-in for imos.Data.Model.PXM.CamDlToolCollection: the rows of table CAMDLTOOL.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolCollection : ImosCollection<ICamDlTool>
    {
        public CamDlToolCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlTool(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetCamDlToolNameList() => ToNameList(GetimosDataCollection());
    }
}
