// Stand-in for imos.Data.Model.PXM.CamDlMachiningTypeCollection: the rows of table CAMDLMACHININGTYPE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachiningTypeCollection : ImosCollection<ICamDlMachiningType>
    {
        public CamDlMachiningTypeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachiningType(c)) { }
    }
}
