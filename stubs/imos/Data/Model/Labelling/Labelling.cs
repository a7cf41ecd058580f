// Stand-in for imos.Data.Model.Labelling.Labelling: a row of a labelling definition (table LABELLING: NAME of the definition, NR of the row).
namespace imos.Data.Model.Labelling
{
    public class Labelling : ImosDataBase, ILabelling
    {
        public Labelling(ISQLConnect sqlConnect) : base(sqlConnect, "LABELLING", "NAME", "NR") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}
