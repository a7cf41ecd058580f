// Stand-in for imos.Data.Model.Organizer.ICondition: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Organizer
{
    public interface ICondition : IimosData
    {
    }
}
