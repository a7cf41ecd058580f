// Stand-in for imos.Data.Model.Basisdaten.IPartnames: a name offered in a list of part names (table PARTNAMES), by list type.
namespace imos.Data.Model.Basisdaten
{
    public interface IPartnames : IimosData
    {
        string Name { get; set; }

        int Type { get; set; }
    }
}
