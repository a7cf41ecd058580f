// Stand-in for imos.Data.Services.Data.Mem.Constraints.IConditionPrincipleDataMem: the condition principles, held in memory.
namespace imos.Data.Services.Data.Mem.Constraints
{
    public interface IConditionPrincipleDataMem
    {
    }
}
