// Stand-in for imos.Data.Model.PXM.CamDlComponentParameter: a record of table CAMDLCOMPONENTPARAMETER of the host's database (key COMPONENT and PARAMETERNAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlComponentParameter : ImosDataBase, ICamDlComponentParameter
    {
        public CamDlComponentParameter(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLCOMPONENTPARAMETER", "COMPONENT", "PARAMETERNAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Component { get => Get<string>("COMPONENT"); set => Set("COMPONENT", value); }

        public string ParameterName { get => Get<string>("PARAMETERNAME"); set => Set("PARAMETERNAME", value); }

        public int ParameterType { get => Get<int>("PARAMETERTYPE"); set => Set("PARAMETERTYPE", value); }

        public string ParameterValue { get => Get<string>("PARAMETERVALUE"); set => Set("PARAMETERVALUE", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }
    }
}
