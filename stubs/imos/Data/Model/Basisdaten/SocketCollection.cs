// Stand-in for imos.Data.Model.Basisdaten.SocketCollection: the rows of table SOCKET.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class SocketCollection : ImosCollection<ISocket>
    {
        public SocketCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Socket(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}
