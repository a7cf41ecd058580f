// Stand-in for imos.Data.Services.Data.DesignSpecPrincipleData: reads the design specs (tables DESIGNSPECPRIM, DESIGNSPECITEM) of ImosTableStore.
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Variables;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DesignSpecPrincipleData
    {
        /// <summary>The variable values of the spec.</summary>
        public List<IDesignSpecItem> GetList(string specName)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table("DESIGNSPECITEM").Select(ImosDataBase.Where("NAME", specName)).Select(row =>
            {
                var item = new DesignSpecItem(sqlConnect);
                item.Fill(row);
                return (IDesignSpecItem)item;
            }).ToList();
        }

        /// <summary>The version hash stored with the spec; null when there is no such spec.</summary>
        public string GetVersionHashFromDb(string specName)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var spec = new DesignSpecPrim(sqlConnect);
            return string.IsNullOrEmpty(specName) || spec.Read(specName) == -1 ? null : spec.Version;
        }
    }
}
