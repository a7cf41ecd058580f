// Stand-in for imos.Data.Model.Basisdaten.ProfilCollection: the rows of table PROFIL.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ProfilCollection : ImosCollection<IProfil>
    {
        public ProfilCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Profil(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetProfilNameList() => ToNameList(GetimosDataCollection());
    }
}
