// Stand-in for imos.Data.Services.Data.ImosData: reads the variables (table IMOS) of ImosTableStore.
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Variables;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ImosData
    {
        /// <summary>The variable of that name; null when there is none.</summary>
        public Imos Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var imos = new Imos(sqlConnect);
            return imos.Read(name) == -1 ? null : imos;
        }

        /// <summary>The variables of those names that are not families.</summary>
        public IEnumerable<IImos> GetItemsWithoutFamily(string[] names)
        {
            return names.Select(Get).Where(i => i != null && i.Typ != (int)Imos.EType.FAMILY).ToList();
        }
    }
}
