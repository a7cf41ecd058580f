// Stand-in for imos.Data.Model.Basisdaten.IConnSelAttrItem: a record of table CONNSELATTRITEM of the host's database (see ConnSelAttrItem).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IConnSelAttrItem : IimosData
    {
    }
}
