// Stand-in for imos.Data.Services.Data.Mem.Constraints.IConditionsAttrVisibilityDataMem: which condition attributes each condition type offers, held in memory.
using System.Collections.Generic;
using imos.Data.Model.Conditions;

namespace imos.Data.Services.Data.Mem.Constraints
{
    public interface IConditionsAttrVisibilityDataMem
    {
        /// <summary>The attributes offered for the condition types.</summary>
        IEnumerable<IConditionsAttrVisibility> GetList(List<int> condTypes);
    }
}
