// Stand-in for imos.Data.Model.Bauteile.KmsBearb: a machining of a part (table KMSBEARB: NAME, NR), with the columns of Bearbeitung.
namespace imos.Data.Model.Bauteile
{
    public class KmsBearb : Bearbeitung, IKmsBearb
    {
        public KmsBearb(ISQLConnect sqlConnect) : base(sqlConnect, "KMSBEARB", "NAME", "NR") { }
    }
}
