// Stand-in for imos.Data.Model.Descriptor.DescriptorCollection: the rows of table DESCRIPTOR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Descriptor
{
    public class DescriptorCollection : ImosCollection<IDescriptor>
    {
        public DescriptorCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Descriptor(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetDescriptorList() => ToNameList(GetimosDataCollection());
    }
}
