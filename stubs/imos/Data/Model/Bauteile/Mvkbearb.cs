// Stand-in for imos.Data.Model.Bauteile.Mvkbearb: a machining of a child of a multi-part element (table MVKBEARB: NAME, CHILDNUM, NR), with the columns of Bearbeitung.
namespace imos.Data.Model.Bauteile
{
    public class Mvkbearb : Bearbeitung
    {
        public Mvkbearb(ISQLConnect sqlConnect) : base(sqlConnect, "MVKBEARB", "NAME", "CHILDNUM", "NR") { }

        public int ChildNum { get => Get<int>("CHILDNUM"); set => Set("CHILDNUM", value); }
    }
}
