// Stand-in for imos.Data.Services.Data.Mem.Constraints.IConditionsAttrNameDataMem: the names of the condition attributes, held in memory.
using System.Collections.Generic;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;

namespace imos.Data.Services.Data.Mem.Constraints
{
    public interface IConditionsAttrNameDataMem
    {
        /// <summary>The name entry of an attribute; null when it has none.</summary>
        IConditionsAttrName Get(string attribute);

        /// <summary>The visible attributes of the given condition types as list entries (Key the attribute), ordered by name.</summary>
        IEnumerable<DataListElement> GetDataListElementListByAttrVisibilityAndCondTypeFilteredAndOrdered(IEnumerable<int> condTypes);
    }
}
