// Stand-in for imos.Data.Model.Descriptor.IDescriptorValues: a record of table DESCRIPTORVALUES of the host's database (see DescriptorValues).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Descriptor
{
    public interface IDescriptorValues : IimosData
    {
        int ConditionId { get; set; }

        string Lindiv { get; set; }

        string Name { get; set; }

        string Comment { get; set; }

        int NodeNum { get; set; }
    }
}
