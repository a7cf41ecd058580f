// Stand-in for imos.Data.Model.PXM.ICamDlComponentParameter: a record of table CAMDLCOMPONENTPARAMETER of the host's database (see CamDlComponentParameter).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlComponentParameter : IimosData
    {
        string Comment { get; set; }

        string Component { get; set; }

        string ParameterName { get; set; }

        int ParameterType { get; set; }

        string ParameterValue { get; set; }

        int SequenceNum { get; set; }
    }
}
