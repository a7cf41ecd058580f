// Stand-in for imos.Data.Model.PXM.CamDlComponentParameterCollection: the rows of table CAMDLCOMPONENTPARAMETER.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlComponentParameterCollection : ImosCollection<ICamDlComponentParameter>
    {
        public CamDlComponentParameterCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlComponentParameter(c)) { }

        public CamDlComponentParameterCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlComponentParameter(c), Where("COMPONENT", name)) { }

        public void DeleteParamater(string component) => DeleteAll(Where("COMPONENT", component));
    }
}
