// Stand-in for imos.Data.Model.Variables.DesignSpecPrimCollection: the rows of table DESIGNSPECPRIM.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Variables
{
    public class DesignSpecPrimCollection : ImosCollection<IDesignSpecPrim>
    {
        public DesignSpecPrimCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DesignSpecPrim(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public static ObservableCollection<DataListElement> GetDistinctNameList(ISQLConnect sqlConnect) { var c = new DesignSpecPrimCollection(sqlConnect); return c.ToNameList(c.GetimosDataCollection(), "NAME", true); }
    }
}
