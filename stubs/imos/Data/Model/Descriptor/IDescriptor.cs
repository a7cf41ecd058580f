// Stand-in for imos.Data.Model.Descriptor.IDescriptor: a record of table DESCRIPTOR of the host's database (see Descriptor).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Descriptor
{
    public interface IDescriptor : IimosData
    {
        string Comment { get; set; }

        float SampDim { get; set; }
    }
}
