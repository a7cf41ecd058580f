// Stand-in for imos.Data.Model.Descriptor.DescriptorValues: a record of table DESCRIPTORVALUES of the host's database (key NAME, NODENUM).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Descriptor
{
    public class DescriptorValues : ImosDataBase, IDescriptorValues
    {
        public DescriptorValues(ISQLConnect sqlConnect) : base(sqlConnect, "DESCRIPTORVALUES", "NAME", "NODENUM") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int ConditionId { get => Get<int>("CONDITIONID"); set => Set("CONDITIONID", value); }

        public string Lindiv { get => Get<string>("LINDIV"); set => Set("LINDIV", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int NodeNum { get => Get<int>("NODENUM"); set => Set("NODENUM", value); }
    }
}
