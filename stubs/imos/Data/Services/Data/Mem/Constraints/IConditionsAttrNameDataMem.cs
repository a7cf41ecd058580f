// Stand-in for imos.Data.Services.Data.Mem.Constraints.IConditionsAttrNameDataMem: the names of the condition attributes, held in memory.
using imos.Data.Model.Conditions;

namespace imos.Data.Services.Data.Mem.Constraints
{
    public interface IConditionsAttrNameDataMem
    {
        /// <summary>The name entry of an attribute; null when it has none.</summary>
        IConditionsAttrName Get(string attribute);
    }
}
