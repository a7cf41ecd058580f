// Stand-in for imos.Data.Services.Data.Mem.ConditionsAttrNameDataMem: the names of the condition attributes (table CONDITIONSATTRNAME), held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data.Mem
{
    public class ConditionsAttrNameDataMem : IConditionsAttrNameDataMem
    {
        private readonly Dictionary<string, IConditionsAttrName> _names = new Dictionary<string, IConditionsAttrName>();

        /// <summary>Read once per attribute, then kept.</summary>
        public IConditionsAttrName Get(string attribute)
        {
            if (!_names.TryGetValue(attribute ?? string.Empty, out IConditionsAttrName name))
            {
                ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
                var record = new ConditionsAttrName(sqlConnect);
                name = record.Read(ImosDataBase.Where("ATTRIBUTE", attribute)) > 0 ? record : null;
                _names[attribute ?? string.Empty] = name;
            }
            return name;
        }

        public IEnumerable<DataListElement> GetDataListElementListByAttrVisibilityAndCondTypeFilteredAndOrdered(IEnumerable<int> condTypes)
        {
            var types = new HashSet<int>(condTypes ?? new int[0]);
            return ImosTableStore.Table("CONDITIONSATTRNAME").Rows
                .Where(row => row.TryGetValue("CONDTYPE", out object type) && types.Contains(Convert.ToInt32(type))
                              && (!row.TryGetValue("VISIBLE", out object visible) || visible == null || Convert.ToBoolean(visible)))
                .Select(row => Convert.ToString(row["ATTRIBUTE"]))
                .Distinct()
                .OrderBy(attribute => attribute, StringComparer.CurrentCultureIgnoreCase)
                .Select((attribute, index) => new DataListElement { Index = index, Key = attribute, Name = attribute })
                .ToList();
        }
    }
}
