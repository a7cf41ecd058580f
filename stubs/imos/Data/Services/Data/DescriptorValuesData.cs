// Stand-in for imos.Data.Services.Data.DescriptorValuesData: reads the values of a descriptor (table DESCRIPTORVALUES of imos.Data.Model.Descriptor.DescriptorValues).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Descriptor;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DescriptorValuesData
    {
        /// <summary>The values of the descriptor in the order of their numbers (NODENUM).</summary>
        public IEnumerable<DescriptorValues> GetDescriptorValuesByName(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var values = new List<DescriptorValues>();
            foreach (var row in ImosTableStore.Table("DESCRIPTORVALUES").Select(ImosDataBase.Where("NAME", name)).OrderBy(r => System.Convert.ToInt32(r["NODENUM"])))
            {
                var value = new DescriptorValues(sqlConnect);
                value.Read(ImosDataBase.Where("NAME", name), ImosDataBase.Where("NODENUM", row["NODENUM"]));
                values.Add(value);
            }
            return values;
        }
    }
}
