// Stand-in for imos.Data.Model.Basisdaten.TransvarCollection: the variable values of the value sets (table TRANSVAR).
namespace imos.Data.Model.Basisdaten
{
    public class TransvarCollection : ImosCollection<ITransvar>
    {
        public TransvarCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Transvar(c)) { }
    }
}
