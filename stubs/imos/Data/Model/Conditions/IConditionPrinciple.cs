// Stand-in for imos.Data.Model.Conditions.IConditionPrinciple: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Conditions
{
    public interface IConditionPrinciple : IimosData
    {
    }
}
