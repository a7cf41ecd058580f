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

        /// <summary>Deletes the variable of that name; the number of rows deleted.</summary>
        public int DeleteByName(string name)
        {
            return ImosTableStore.Table("IMOS").Delete(new WhereTemplate { ID = "NAME", Value = name });
        }

        /// <summary>The categories the variables use, each once, sorted.</summary>
        public List<string> GetCategories()
        {
            return ImosTableStore.Table("IMOS").Rows.Select(r => r.TryGetValue("CATEGORY", out object c) ? c as string : null)
                .Where(c => !string.IsNullOrEmpty(c)).Distinct().OrderBy(c => c).ToList();
        }

        /// <summary>The variables of those names that are not families.</summary>
        public IEnumerable<IImos> GetItemsWithoutFamily(string[] names)
        {
            return names.Select(Get).Where(i => i != null && i.Typ != (int)Imos.EType.FAMILY).ToList();
        }
    }
}
