// Stand-in for imos.Data.Model.PXM.CamDlWorkflow: a record of table CAMDLWORKFLOW of the host's database, a CAM workflow by its name (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflow : ImosDataBase, ICamDlWorkflow
    {
        public CamDlWorkflow(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLWORKFLOW", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
