// Stand-in for imos.Data.Model.Organizer.CalcShemeCollection: the rows of table CALCSHEME.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CalcShemeCollection : ImosCollection<ICalcSheme>
    {
        public CalcShemeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CalcSheme(c)) { }

        public ObservableCollection<DataListElement> GetCalcShemeNameList() => ToNumberedNameList(GetimosDataCollection(), "NR");
    }
}
