// Stand-in for imos.Data.Model.Basisdaten.Transvar: the value of a variable in a value set (table TRANSVAR).
namespace imos.Data.Model.Basisdaten
{
    public class Transvar : ImosDataBase, ITransvar
    {
        public Transvar(ISQLConnect sqlConnect) : base(sqlConnect, "TRANSVAR", "CODEWERT", "FUER_VAR") { }

        public string Codewert { get => Get<string>("CODEWERT"); set => Set("CODEWERT", value); }
        public string Fuer_Var { get => Get<string>("FUER_VAR"); set => Set("FUER_VAR", value); }
        public string Imoswert { get => Get<string>("IMOSWERT"); set => Set("IMOSWERT", value); }
        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }

        public int Read(string codewert, string fuerVar) => Read(Where("CODEWERT", codewert), Where("FUER_VAR", fuerVar));
    }
}
