// Stand-in for imos.Data.Model.Konstruktionsprinzipien.NutErbCollection: the rows of table NUT_ERB.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class NutErbCollection : ImosCollection<INut_erb>
    {
        public NutErbCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new NutErb(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
