// Stand-in for imos.Data.Services.Data.Mem.ConditionsAttrVisibilityDataMem: which condition attributes each condition type offers (table CONDITIONSATTRVISIBILITY), held in memory.
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data.Mem
{
    public class ConditionsAttrVisibilityDataMem : IConditionsAttrVisibilityDataMem
    {
        private readonly Dictionary<string, List<IConditionsAttrVisibility>> _lists = new Dictionary<string, List<IConditionsAttrVisibility>>();

        /// <summary>Read once per set of types, then kept.</summary>
        public IEnumerable<IConditionsAttrVisibility> GetList(List<int> condTypes)
        {
            string key = string.Join(",", condTypes);
            if (!_lists.TryGetValue(key, out List<IConditionsAttrVisibility> list))
            {
                ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
                list = new ConditionsAttrVisibilityCollection(sqlConnect).GetimosDataCollection(condTypes).ToList();
                _lists[key] = list;
            }
            return list;
        }
    }
}
