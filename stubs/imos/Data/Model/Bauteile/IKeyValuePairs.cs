// Stand-in for imos.Data.Model.Bauteile.IKeyValuePairs: a record of table KEYVALUEPAIRS of the host's database (see KeyValuePairs).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IKeyValuePairs : IimosData
    {
        string XKey { get; set; }

        string XValue { get; set; }
    }
}
