// Stand-in for imos.Data.Model.PXM.CamDlComponentParameterVarCollection: the rows of table CAMDLCOMPONENTPARAMETERVAR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlComponentParameterVarCollection : ImosCollection<ICamDlComponentParameterVar>
    {
        public CamDlComponentParameterVarCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlComponentParameterVar(c)) { }
    }
}
