// Stand-in for imos.Data.Model.Basisdaten.CPConnlistCollection: the rows of table CPCONNLIST.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class CPConnlistCollection : ImosCollection<ICPConnlist>
    {
        public CPConnlistCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CPConnlist(c)) { }

        public ObservableCollection<ICPConnlist> GetimosDataCollection(string name, int type) => GetimosDataCollection(Where("NAME", name), Where("TYPE", type));

        public static int Delete(ISQLConnect sqlConnect, string name) => new CPConnlistCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}
