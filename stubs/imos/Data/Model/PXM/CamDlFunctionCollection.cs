// Stand-in for imos.Data.Model.PXM.CamDlFunctionCollection: the rows of table CAMDLFUNCTION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlFunctionCollection : ImosCollection<ICamDlFunction>
    {
        public CamDlFunctionCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlFunction(c)) { }
    }
}
