// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Boden_Konst_typ: the kinds of cabinet-part records (column CABTYPE of table CABIN) that the favourite lists ask for.
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public enum Boden_Konst_typ
    {
        BODEN,
        SOCKELLEISTE,
        KORPUSART,
        KORPUSVARIANTE,
        GERAETEBODEN,
        DIVERSEUNTERBAU,
    }
}
