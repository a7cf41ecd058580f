// Stand-in for imos.Data.Model.Basisdaten.Socket: a record of table SOCKET of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Socket : ImosDataBase, ISocket
    {
        public Socket(ISQLConnect sqlConnect) : base(sqlConnect, "SOCKET", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
