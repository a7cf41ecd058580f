// Stand-in for imos.Data.Model.Basisdaten.ContelemCollection: the rows of table CONTELEM.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ContelemCollection : ImosCollection<IContelem>
    {
        public ContelemCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Contelem(c)) { }

        public enum CONTTYPE
                {
                    NORMAL,
                    KONTUR,
                    AUSSENKONTUR,
                    CONTOUR,
                    SEC_GEO_DEF,
                    PROFILE,
                    BOHRUNG,
                    ELEKTRO,
                    LED,
                    LICHT,
                    GERAELED,
                }

        public ObservableCollection<IContelem> GetimosDataCollection(string cname, CONTTYPE type) => GetimosDataCollection(Where("CNAME", cname), Where("CONTTYPE", type.ToString()));

        public ObservableCollection<IContelem> GetimosDataCollection(string cname, string type) => GetimosDataCollection(Where("CNAME", cname), Where("CONTTYPE", type));

        public bool Exists(string cname, CONTTYPE type) => GetimosDataCollection(cname, type).Count > 0;

        public ObservableCollection<DataListElement> GetContelemNameList(CONTTYPE type) => ToNameList(GetimosDataCollection(Where("CONTTYPE", type.ToString())), "CNAME", true);

        public static int DeleteContelemeByCnameType(ISQLConnect sqlConnect, string cname, string type) => new ContelemCollection(sqlConnect).DeleteAll(Where("CNAME", cname), Where("CONTTYPE", type));
    }
}
