// Stand-in for imos.Data.Model.Basisdaten.ImosdoorsingleCollection: the rows of table IMOSDOORSINGLE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ImosdoorsingleCollection : ImosCollection<IImosdoorsingle>
    {
        public ImosdoorsingleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Imosdoorsingle(c)) { }

        public ImosdoorsingleCollection(ISQLConnect sqlConnect, string name, int tuerPos) : base(sqlConnect, c => new Imosdoorsingle(c), Where("NAME", name), Where("TUERPOS", tuerPos)) { }

        /// <summary>What ReadImosDataCollection read last.</summary>
                public ObservableCollection<IImosdoorsingle> DataCollection => Collection;

        /// <summary>Reads the single doors of the door and position into Collection.</summary>

        public int ReadImosDataCollection() => FillimosDataCollection();

        /// <summary>Makes the door have <paramref name="count"/> single doors: rows past the count are deleted, missing ones are added (NR 1..count).</summary>

        public void SetCount(uint count)
                {
                    DeleteAll(new WhereTemplate { ID = "NR", Value = (int)count + 1, condition = WhereCondition.GreaterThanOrEquals });
                    var have = ReadColumn<int>("NR");
                    for (int nr = 1; nr <= count; nr++)
                        if (!have.Contains(nr))
                            Table.AddRow(BaseWhere.SelectMany(w => new object[] { w.ID, w.Value }).Concat(new object[] { "NR", nr }).ToArray());
                    FillimosDataCollection();
                }
    }
}
