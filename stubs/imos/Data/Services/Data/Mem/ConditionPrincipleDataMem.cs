// Stand-in for imos.Data.Services.Data.Mem.ConditionPrincipleDataMem: the condition principles, held in memory (no member is used).
using imos.Data.Services.Data.Mem.Constraints;

namespace imos.Data.Services.Data.Mem
{
    public class ConditionPrincipleDataMem : IConditionPrincipleDataMem
    {
    }
}
